/*
 * Shows one ticket type's count, maximum and refill countdown, read from the user's battery
 * dictionary entry for type_. SetCount copies the values into the labels and switches between full
 * and refilling layouts. While the count is below the maximum, LateUpdate polls every UpdateTime
 * seconds. It updates the countdown until RemainTime passes, then calls SetCount again.
 */
using UnityEngine;
using Revolt3;
using Data = MyData.Data;

namespace UISystem.Lobby
{
	public class uTicketSet : MonoBehaviour
	{
		static float UpdateTime = 0.5f;
		public Data.eTicketType type_;
		[SerializeField] GameObject objBig_;
		[SerializeField] GameObject objSmall_;

		[SerializeField] UILabel labBigCount_;
		[SerializeField] UILabel labSmallCount_;
		[SerializeField] UILabel labSmallMaxCount_;
		public uTimer timer_;
		[SerializeField] GameObject objTimePlay_;
		[SerializeField] GameObject objTimeFull_;
		[SerializeField] Btn_NGUIEvent btnPlus_;

		public int nowCount_{get;private set;}
		public int maxCount_{get;private set;}
		bool fullState_;
		Revolt3.User.Data.Battery typeInfo_;
		float UpdateTimer;

		void Awake()
		{
			// typeInfo_ stays null when the dictionary has no entry for type_. SetCount then shows
			// 00/00, and LateUpdate returns immediately.
			if(GameManager.Instance.UserData.MyInfo.battery.ContainsKey(type_))
				typeInfo_ = GameManager.Instance.UserData.MyInfo.battery[type_];
		}

		void Start()
		{
			UpdateTimer = Time.time + UpdateTime;
			SetCount(true);
		}

		public void SetActive_Big(bool _active){ objBig_.SetActive(_active); objSmall_.SetActive(false); }
		public void SetActive_Small(bool _active){ objSmall_.SetActive(_active); objBig_.SetActive(false); }
		public void SetCount(bool _IsInit=false)
		{
			if(typeInfo_ == null) 
			{
				nowCount_ = 0;
				maxCount_ = 0;
			}
			else
			{
				if(typeInfo_.Count >= typeInfo_.maxCount)
				{
					SetFull(true);
				}
				else
				{
					SetFull(false);
					// RemainTime is an absolute realtimeSinceStartup value, so the timer gets the
					// seconds left. For example, a RemainTime of 130 at realtime 100 gives 30.
					timer_.Set(typeInfo_.RemainTime - Time.realtimeSinceStartup);
				}
				
				nowCount_ = typeInfo_.Count;
				maxCount_ = typeInfo_.maxCount;
			}

			// The "00" format pads to two digits, so 7 shows as "07", while 100 or more shows
			// every digit.
			string l_String = nowCount_.ToString("00");
			labSmallCount_.text = l_String;
			labBigCount_.text = l_String;
			
			labSmallMaxCount_.text = maxCount_.ToString("00");
		}

		public void SetFull(bool _full)
		{
			// Returning early when the state is unchanged avoids re-toggling objects and the plus
			// button on each refresh. Because fullState_ starts false, a first SetFull(false)
			// leaves the scene's initial layout as it is.
			if(fullState_ == _full) return;
			
			fullState_ = _full;
			if(fullState_)
			{
				timer_.gameObject.SetActive(false);
				objTimePlay_.SetActive(false);
				objTimeFull_.SetActive(true);
				btnPlus_.Disable();
			}
			else
			{
				timer_.gameObject.SetActive(true);
				objTimePlay_.SetActive(true);
				objTimeFull_.SetActive(false);
				btnPlus_.Enable();
			}
		}

		void LateUpdate()
		{
			if(typeInfo_ == null) return;
			// Compares the nowCount_ cached by the last SetCount, so polling stops once that
			// recorded count reaches the maximum.
			if(nowCount_ >= typeInfo_.maxCount) return;
			// UpdateTimer holds the next Time.time at which to run, pushed 0.5 s ahead on each
			// pass.
			if(UpdateTimer > Time.time) return;
			UpdateTimer = Time.time + UpdateTime;
			
			// Once the refill moment has passed, SetCount reloads the counts and the next
			// countdown instead of the timer being set to a negative value.
			if(GameManager.Instance.UserData.MyInfo.battery[type_].RemainTime < Time.realtimeSinceStartup)
			{
				SetCount();
				return;
			}
			timer_.Set(GameManager.Instance.UserData.MyInfo.battery[type_].RemainTime - Time.realtimeSinceStartup);
		}
	}
}
