/*
 * Starts a platform canvas payment for one gem package and, when the SDK reports back, passes the
 * returned payment id to the server shop purchase, or shows an error popup and hides the loading
 * indicator. The caller's callback only reaches the server request.
 */
using UnityEngine;
using Facebook.Unity;

using UISystem;
using Revolt3;

public static class FBPayments
{
    /// <summary>
    /// The single placeholder is filled with the gem ID, so ID 3 names the page 3.html.
    /// </summary>
    private static readonly string PaymentObjectURL = 
             "https://ixnono.example/revolt3/WebPlayer/payments/{0}.html";

    //----------------------------------------------------------------------------
    public static void BuyGems( int _ID , string _payload , DelegateInt _callback=null ) 
    {
        //--------------------------------------------------
		// Revolt URL
		//--------------------------------------------------
        string payObject = string.Format( PaymentObjectURL, _ID.ToString() ); 



        //--------------------------------------------------
        FB.Canvas.Pay( 
            payObject, "purchaseitem", 1, null, null, _payload, null, null, 
            (IPayResult result) => 
            {
                Debug.Log("PayCallback");
                // An SDK error ends the purchase here, and the callback is never invoked on this
                // path.
                if( result.Error != null ) 
                {
                    UIManager.OpenErrorPopup( result.Error );

                    GameManager.Instance.ShowLoading( false );
                } 
                else 
                {
					Debug.Log( result.RawResult );
					
					//-------------------------------------------------- 
                    // Parse payment parameters
                    //-------------------------------------------------- 
                    object value; 
                    // A result without payment_id counts as a failed payment even though no error
                    // was reported.
                    if( result.ResultDictionary.TryGetValue( "payment_id", out value ) )
                    {
                        string paymentId = value.ToString();
						Debug.Log ("Payment complete");
						Debug.Log ("Payment id:" + paymentId );
												
						NetworkManager.Instance.ShopBuy( MyData.Data.eShopType.GemShop,  _ID, paymentId,  _callback );
                    }
                    else
                    {
                        UIManager.OpenErrorPopup("Payment error");

                        GameManager.Instance.ShowLoading( false );
                    } 
                }
            }
        );
    }
}
