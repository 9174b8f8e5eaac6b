/*
 * Displays a countdown across two to four bold labels, each showing a two-digit value with a unit
 * suffix. Set turns a TimeSpan or a float of remaining time into days, hours, minutes and seconds.
 * SetTimer picks which units to show from the label count and the size of the value, and calls
 * Init to relabel and re-space the labels when that choice differs from the current layout.
 * SetValue then writes the digits. When centering_ is set, the whole timer shifts left by half the
 * last label's end position.
 */
using UnityEngine;
using System;

namespace UISystem
{
	public class uTimer : MonoBehaviour {

		public enum eScale
		{
			Days4, Days3, Hours3, Days2, Hours2, Min2,
		}
		[SerializeField]
		uBoldLabel[]	time_;
		[SerializeField]
		float			spacePos_;
		[SerializeField]
		float spaceFont_;
		[SerializeField]
		bool			centering_;

		eScale			timerScale_;

		bool init_;

		Transform		transform_;

		void Awake()
		{
			transform_	= transform;
		}

		void Init()
		{
			// Default layout for the label count; with fewer than two labels nothing is laid out
			// and init_ stays false.
			if (time_.Length >= 4)
			{
				Init(eScale.Days4);
			}
			else if (time_.Length >= 3)
			{
				Init(eScale.Hours3);
			}
			else if (time_.Length >= 2)
			{
				Init(eScale.Min2);
			}
		}

		void Init(eScale _scale)
		{
			string[]		time;

			if (_scale == eScale.Days4)
			{
				time		= new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS};
			}
			else if (_scale == eScale.Days3)
			{
				time		= new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM};
			}
			else if (_scale == eScale.Hours3)
			{
				time		= new string[] { Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS};
			}
			else if (_scale == eScale.Days2)
			{
				time		= new string[] { Revolt3.Constants.STR.TimeD, Revolt3.Constants.STR.TimeH };
			}
			else if (_scale == eScale.Hours2)
			{
				time		= new string[] { Revolt3.Constants.STR.TimeH, Revolt3.Constants.STR.TimeM };
			}
			else
			{
				time		= new string[] { Revolt3.Constants.STR.TimeM, Revolt3.Constants.STR.TimeS };
			}

			Vector3 pos		= Values.vector3Zero_;

			for (int iLoop = 0 ; iLoop < time.Length ; iLoop++)
			{
				if (iLoop >= time_.Length)
				{
					break;
				}

				time_[iLoop].transform.localPosition	= pos;
				// Each label is set with "99" plus its unit, so its width and endPosX_ are fixed
				// for a two-digit value.
				time_[iLoop].Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Small, Values.MakeString("99", time[iLoop]), spaceFont_);
				// The next label starts spacePos_ after this one ends, e.g. an end at 50 with
				// spacePos_ 8 puts the next label at x = 58.
				pos.x	= time_[iLoop].endPosX_ + spacePos_;
			}

			timerScale_		= _scale;
			init_			= true;
		}

		public void Set(TimeSpan _timer)
		{
			SetTimer(_timer.Days, _timer.Hours, _timer.Minutes, _timer.Seconds);
		}

		public void Set(float _remainTime)
		{
			SetTimer(DateClass.ToDay(_remainTime), DateClass.ToHour(_remainTime), DateClass.ToMinute(_remainTime), DateClass.ToSecond(_remainTime));
		}

		void SetTimer(int _day, int _hour, int _min, int _sec)
		{
			// Four labels show every unit. Three labels show days, hours and minutes while any day
			// remains, and otherwise hours, minutes and seconds. Two labels show the two largest
			// units that apply, e.g. 0 days and 3 hours shows hours and minutes.
			if (time_.Length >= 4)
			{
				SetValue(_day, _hour, _min, _sec);
			}
			else if (time_.Length >= 3)
			{
				if (_day > 0)
				{
					if (timerScale_ != eScale.Days3)
					{
						Init(eScale.Days3);
					}
					SetValue(_day, _hour, _min);
				}
				else
				{
					if (timerScale_ != eScale.Hours3)
					{
						Init(eScale.Hours3);
					}
					SetValue(_hour, _min, _sec);
				}
			}
			else if (time_.Length >= 2)
			{
				if (_day > 0)
				{
					if (timerScale_ != eScale.Days2)
					{
						Init(eScale.Days2);
					}
					SetValue(_day, _hour);
				}
				else if (_hour > 0)
				{
					if (timerScale_ != eScale.Hours2)
					{
						Init(eScale.Hours2);
					}
					SetValue(_hour, _min);
				}
				else
				{
					if (timerScale_ != eScale.Min2)
					{
						Init(eScale.Min2);
					}
					SetValue(_min, _sec);
				}
			}
		}

		void SetValue(params int[] _date)
		{
			if (!init_)
			{
				Init();
			}

			// Digits are written only when the value count matches the label count, e.g. three
			// values on four labels write nothing.
			if (_date.Length != time_.Length)
			{
				return;
			}

			for (int iLoop = 0 ; iLoop < _date.Length ; iLoop++)
			{
				time_[iLoop].bigText_	= _date[iLoop].ToString("00");
			}

			if (centering_)
			{
				if (transform_ == null)
				{
					transform_	= transform;
				}
				
				Vector3 pos		= transform_.localPosition;
				pos.x			= (time_[time_.Length - 1].endPosX_ * -0.5f);
				transform_.localPosition	= pos;
			}
		}
	}
}
