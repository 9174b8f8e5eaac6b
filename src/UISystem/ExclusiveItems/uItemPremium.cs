/*
 * Premium draw card that switches between a free single draw and a paid one. Set fixes the type to
 * Premium, runs the shared setup, and then asks CalcRemainTime whether a cooldown is still
 * running. If so, it shows the timer, the paid button skin and the single price; otherwise it
 * marks the draw as free and shows the free message. While a cooldown runs, CorTimer redraws the
 * countdown, and once it passes zero it calls ResetCount, which refills an empty daily count and
 * runs Set again. The free count and the refresh time are kept on the shared user data.
 */
using System;
using UnityEngine;
using System.Collections;

namespace UISystem.ExclusiveItems
{
	/// <summary>
	/// Premium Card
	/// </summary>
	public class uItemPremium : uItemBase
	{
		//****************************************************
		//field
		[SerializeField] private GameObject objFreeTimer_;
		[SerializeField] private GameObject objFreeMsg_;
		[SerializeField] private uTimer freeTimer_;
		[SerializeField] GameObject objFree_;

		/// <summary>
		/// End of the current cooldown. CalcRemainTime writes it and CorTimer reads it.
		/// </summary>
		DateTime refreshTime_;
		TimeSpan refreshCheckTimer_;

		//field
		//****************************************************

		//****************************************************
		//function	
		public override void Set()
		{
			myType_ = MyData.Data.eDrawingType.Premium;

			base.Set();

			// True means a cooldown is running and a timer coroutine has already been started.
			if( CalcRemainTime() )
			{
				freeGacha_ = false;

				objFreeTimer_.SetActive(true);
				objFreeMsg_.SetActive(false);
				
				BtnBuy1_.NormalImg = "BtnSet01_N";
				BtnBuy1_.PressImg = "BtnSet01_H";
				BtnBuy1_.DisableImg = "BtnSet01_H";

				BtnBuy1_.Enable();

                objFree_.SetActive(false);
				wwlPrice1_.gameObject.SetActive(true);

				SetPrice( wwlPrice1_, iconAsset1_, myTable_.BasicDrawingPriceType, basicPrice_ );
			}
			else
			{
				freeGacha_ = true;

				objFreeTimer_.SetActive(false);
				objFreeMsg_.SetActive(true);

				BtnBuy1_.NormalImg = "BtnSet02_N";
				BtnBuy1_.PressImg = "BtnSet02_H";			
				BtnBuy1_.DisableImg = "BtnSet02_H";

				BtnBuy1_.Enable();
				
				wwlPrice1_.gameObject.SetActive(false);
				objFree_.SetActive(true);
			}
		}

		bool CalcRemainTime()
		{
			Debug.Log( "GachaTime(Premium) : " + Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_ + ", NowTime : " + DateClass.Now );

			DateTime now = DateClass.Now;
			// Both dates are cut down to the day, so the comparison below looks only at the
			// calendar date.
			DateTime refresh = new DateTime( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day );
			DateTime nowtmp = new DateTime( now.Year, now.Month, now.Day );
			// A stored refresh day earlier than today means a new day has begun: the free count is
			// refilled and the draw is free at once.
			if( DateTime.Compare( refresh, nowtmp ) < 0 )
			{
				Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = myTable_.FreeDrawingDailyCount;
				return false;
			}

			// The cooldown ends FreeDrawingTime minutes after the stored refresh time. For
			// example, 10:00 plus 240 minutes gives 14:00.
			refreshTime_ = Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes( myTable_.FreeDrawingTime );

			// The cooldown is still running and free draws are left, so count down to its end.
			if( (refreshTime_ - now).TotalSeconds > 0 && Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ >  0)
			{
				CoroutineMgr.StartCoroutine( CorTimer() );
				return true;
			}
			else
			{
				// With no free draws left, the countdown runs to midnight instead; nowtmp is today
				// at 00:00, so adding one day gives the next midnight.
				if( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1 )
				{
					refreshTime_ = nowtmp.AddDays( 1 );
					CoroutineMgr.StartCoroutine( CorTimer() );
					return true;
				}
			}

			// The cooldown is over and draws remain, so the draw is free now.
			return false;
		}

		void ResetCount()
		{
			if( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1 )
			{
				Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = myTable_.FreeDrawingDailyCount;
			}
			Set();
		}

		IEnumerator CorTimer()
		{
			while(true)
			{
				// Ends the loop once the timer object is gone, for example after the card has been
				// destroyed.
				if( objFreeTimer_ == null )
					yield break;

				refreshCheckTimer_ = refreshTime_ - DateClass.Now;
				if( refreshCheckTimer_.TotalSeconds < 0 )
				{
					ResetCount();
					yield break;
				}

				freeTimer_.Set( refreshCheckTimer_ );

				// Redraws the countdown every quarter second.
				yield return new WaitForSeconds( 0.25f );
			}
		}


		//function
		//****************************************************
	}
}
