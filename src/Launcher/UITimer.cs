/*
 * Countdown display. SetEndTime stores an end moment on the realtimeSinceStartup clock and draws
 * it at once. Update redraws every half second of Time.time until the time runs out, then stops
 * and calls onFinished. The three labels show days, hours and minutes when at least a day is left,
 * and hours, minutes and seconds otherwise.
 */
using UnityEngine;
using Revolt3;
using System;
using MyData.Data;

namespace Revolt3.UI
{
	public class uTimer : MonoBehaviour
	{
		public enum eTYPE
		{
			Remain = 0,
		}
		public eTYPE Type;
		public UILabel Label_H_Title;
		public UILabel Label_M_Title;
		public UILabel Label_S_Title;
		public UILabel Label_H;
		public UILabel Label_M;
		public UILabel Label_S;

		/// <summary>
		/// The Time.time of the next redraw; 0 means refreshing has stopped.
		/// </summary>
		private float UpdateTime_;
		private float EndTime_;
		private bool CheckDay;

        /// <summary>
        /// Makes the first SetTimeTitle call write the titles even when the mode matches CheckDay's
        /// default of false.
        /// </summary>
        private bool IsFirst = true;

		public DelegateDefault onFinished;

		void OnDestroy()
		{
			onFinished = null;
		}

		public void SetEndTime( float _EndTime )
		{
			EndTime_ = _EndTime;
			UpdateTime_ = Time.time + 0.5f;
			SetTime();
		}

		/// <summary>
		/// A TimeSpan tick is 100 nanoseconds, so 36,000,000,000 ticks become 3600 seconds, read as
		/// an end moment on the same clock.
		/// </summary>
		public void SetEndTime( long _Tick)
		{
			TimeSpan nowtime = new TimeSpan(_Tick);
			SetEndTime((float)nowtime.TotalSeconds);
		}

		void SetTimeTitle( bool _Check )
		{
            if (IsFirst)
                IsFirst = false;
            else if (CheckDay == _Check)
                return;

            CheckDay = _Check;
			if ( CheckDay )
			{
				Label_H_Title.text = Constants.STR.TimeD;
				Label_H_Title.color = Constants.Col.StringTimeD;
				Label_M_Title.text = Constants.STR.TimeH;
				Label_M_Title.color = Constants.Col.StringTimeH;
				Label_S_Title.text = Constants.STR.TimeM;
                Label_S_Title.color = Constants.Col.StringTimeM;
            }
			else
			{
				Label_H_Title.text = Constants.STR.TimeH;
				Label_H_Title.color = Constants.Col.StringTimeH;
                Label_M_Title.text = Constants.STR.TimeM;
				Label_M_Title.color = Constants.Col.StringTimeM;
				Label_S_Title.text = Constants.STR.TimeS;
				Label_S_Title.color = Constants.Col.StringTimeS;
            }
		}

		void SetTime()
		{
			int _TotalSec = (int)(EndTime_ - Time.realtimeSinceStartup);

			// Once time has run out, UpdateTime_ is set to 0 so Update stops and onFinished fires
			// once per SetEndTime. An end time already in the past fires it straight away.
			if ( _TotalSec < 0 )
			{
				UpdateTime_ = 0f;
				SetTimeTitle( false );

				Label_H.text = "00";
				Label_M.text = "00";
				Label_S.text = "00";

				if (onFinished != null)
					onFinished();
				return;
			}

			// For example, 3725 seconds is 0 days, so the labels show 01, 02 and 05.
			int _Day = _TotalSec / 86400;
			int _Hour = _TotalSec / 3600 % 24;
			int _Min = _TotalSec / 60 % 60;
			int _Sec = _TotalSec % 60;

			if ( _Day > 0 )
			{
				SetTimeTitle( true );
				Label_H.text = _Day.ToString( "00" );
				Label_M.text = _Hour.ToString( "00" );
				Label_S.text = _Min.ToString( "00" );
			}
			else
			{
				SetTimeTitle( false );
				Label_H.text = _Hour.ToString( "00" );
				Label_M.text = _Min.ToString( "00" );
				Label_S.text = _Sec.ToString( "00" );
			}
		}

		void Update()
		{
			// Skips the frame while refreshing is stopped or the next redraw is not yet due.
			if ( UpdateTime_ == 0f || UpdateTime_ > Time.time )
				return;

			UpdateTime_ = Time.time + 0.5f;
			SetTime();
		}
	}
}
