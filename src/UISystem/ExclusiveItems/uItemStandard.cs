/*
 * Standard draw card whose single draw is free while the daily free count lasts and between
 * cooldowns. Set fixes the type to Normal and runs the shared setup. It then uses CalcRemainTime
 * to choose between a paid view with a running countdown and a free view showing the remaining
 * count out of the daily total. CorTimer counts down to the stored end time and, when it passes,
 * ResetCount refills an empty count and calls Set again. The count and the last refresh time come
 * from the shared user data.
 */
using System;
using UnityEngine;
using System.Collections;

namespace UISystem.ExclusiveItems
{
	/// <summary>
	/// Standard Card
	/// </summary>
	public class uItemStandard : uItemBase
	{
		//****************************************************
		//field
		[SerializeField] private GameObject objFreeCount_;
		[SerializeField] private uWidgetWithLabel wwlFreeCount_;
		[SerializeField] private GameObject objFreeTimer_;
		[SerializeField] private uTimer freeTimer_;
		[SerializeField] private GameObject objFree_;

		/// <summary>
		/// End of the current wait, set by CalcRemainTime and checked by CorTimer.
		/// </summary>
		DateTime refreshTime_;
		TimeSpan refreshCheckTimer_;

		//field
		//****************************************************

		//****************************************************
		//function	
		public override void Set()
		{
			myType_ = MyData.Data.eDrawingType.Normal;

			base.Set();

			// True means the free draw is not available yet and a countdown has been started.
			if( CalcRemainTime() )
			{
				freeGacha_ = false;

				objFreeCount_.SetActive(false);
				objFreeTimer_.SetActive(true);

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
				objFreeCount_.SetActive(true);

				// Shows the remaining free draws over the daily total; with 2 left out of 5 the
				// text reads "2/5".
				wwlFreeCount_.text_ = Values.MakeString( new string[]{Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_.ToString(), "/", myTable_.FreeDrawingDailyCount.ToString()} );

				BtnBuy1_.NormalImg = "BtnSet02_N";
				BtnBuy1_.PressImg = "BtnSet02_H";			
				BtnBuy1_.DisableImg = "BtnSet02_H";

				BtnBuy1_.Enable();

                objFree_.SetActive(true);
				wwlPrice1_.gameObject.SetActive(false);
			}
		}

		bool CalcRemainTime()
		{
			Debug.Log( "GachaTime(Standard) : " + Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_ + ", NowTime : " + DateClass.Now );

			DateTime now = DateClass.Now;
			// Only the year, month and day are kept, so a refresh stored earlier today still
			// counts as today.
			DateTime refresh = new DateTime( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year, Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month, Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day );
			DateTime nowtmp = new DateTime( now.Year, now.Month, now.Day );

			// A refresh stored on an earlier day refills the daily count and makes the draw free
			// straight away.
			if( DateTime.Compare( refresh, nowtmp ) < 0 )
			{
				Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = myTable_.FreeDrawingDailyCount;
				return false;
			}

			// The next free draw unlocks FreeDrawingTime minutes after the stored refresh.
			refreshTime_ = Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes( myTable_.FreeDrawingTime );

			TimeSpan refreshTimer = refreshTime_ - now;
			// Draws are left but the cooldown has not finished, so the countdown runs to
			// refreshTime_.
			if( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && refreshTimer.TotalSeconds > 0 )
			{				
				CoroutineMgr.StartCoroutine( CorTimer() );
				return true;
			}
			else
			{
				// With the daily count used up, the countdown runs to 00:00 of the next day; at
				// 21:30 on the 5th the target is 00:00 on the 6th.
				if( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1 )
				{
					DateTime dt = now.AddDays(1);
					refreshTime_ = new DateTime( dt.Year, dt.Month, dt.Day, 0, 0, 0 );

					CoroutineMgr.StartCoroutine( CorTimer() );
					return true;
				}
			}

			// Draws are left and the cooldown is over, so the free view is shown.
			return false;
		}

		void ResetCount()
		{
			if( Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1 )
			{
				Revolt3.GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = myTable_.FreeDrawingDailyCount;
			}
			Set();
		}

		IEnumerator CorTimer()
		{
			while(true)
			{
				// Stops when the free count object no longer exists.
				if( objFreeCount_ == null )
					yield break;

				refreshCheckTimer_ = refreshTime_ - DateClass.Now;
				if( refreshCheckTimer_.TotalSeconds < 0 )
				{
					// ResetCount ends in Set, which may start a new timer, so this coroutine ends
					// here.
					ResetCount();
					yield break;
				}

				freeTimer_.Set( refreshCheckTimer_ );

				yield return new WaitForSeconds( 0.25f );
			}
		}

		//function
		//****************************************************
	}
}
