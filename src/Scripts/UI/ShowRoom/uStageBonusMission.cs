/*
 * Shows two bonus missions during a race in campaign and limit modes. Set reads the stage table,
 * formats both mission labels and hides them. CheckMission receives per-type records and marks
 * each mission cleared once its threshold is met, fading the panel in. After a fade-in,
 * FinishAlpha plays particles for fresh clears and schedules Off three seconds later, which fades
 * out. The FinishAlpha call that follows Off (aniOff_ set) hides every label.
 */
using UnityEngine;
using Data = MyData.Data;
using Revolt3;
using Revolt3.Effect;

namespace Revolt3.UI.Stage
{
	public class uStageBonusMission : MonoBehaviour
	{
		[SerializeField] TweenAlpha tweenAlpha_;
		[SerializeField] UILabel[] labMission_;
		[SerializeField] Ani_Particles[] aniMission_;
		bool aniOff_;

		Data.RV3_CampaignModeTable modeTable_;
		/// <summary>
		/// Indexes 0 and 1 are the two missions. ClearNow flags clears not yet animated, and
		/// Cleared keeps a mission from clearing twice.
		/// </summary>
		bool[] check_ClearNow_ = new bool[2];
		bool[] check_Cleared_ = new bool[2];

		public void Set()
		{
			// In any other mode modeTable_ becomes null, which turns CheckMission into a no-op.
			if(GameManager.Instance.CurrentGameMode != eGameMode.CAMPAIGN && GameManager.Instance.CurrentGameMode != eGameMode.LIMIT)
			{
				modeTable_ = null;
				return;
			}

			modeTable_ = GameManager.Instance.CurrentStageTable;

			string l_type1 = GetMissionType(modeTable_.StageClearSubType1);
			// Unknown sub-types give an empty label; otherwise the format receives the target,
			// such as a NearMiss value of 5.
			if(l_type1 != null) 
				labMission_[0].text = string.Format(l_type1, modeTable_.StageClearSubValue1);
			else
				labMission_[0].text = string.Empty;

			string l_type2 = GetMissionType(modeTable_.StageClearSubType2);
			if(l_type2 != null) 
				labMission_[1].text = string.Format(l_type2, modeTable_.StageClearSubValue2);
			else
				labMission_[1].text = string.Empty;

			for(int i=0; i <check_ClearNow_.Length; i++)
			{
				check_ClearNow_[i] = false;
				check_Cleared_[i] = false;
				labMission_[i].cachedGameObject.SetActive(false);
			}
		}

		public void CheckMission(int[] _subRecord)
		{
			if(modeTable_ == null) return;
			if(GameManager.Instance.RaceManager.IsRetire() || GameManager.Instance.RaceManager.IsRaceFinished())
				return;
			
			// _subRecord is indexed by the sub-type's enum value, so it must be long enough to
			// cover both mission types.
			if(_subRecord[(int)modeTable_.StageClearSubType1] >= modeTable_.StageClearSubValue1 && !check_Cleared_[0])
			{
				SetMissionClear(0);
			}
			
			if(_subRecord[(int)modeTable_.StageClearSubType2] >= modeTable_.StageClearSubValue2 && !check_Cleared_[1])
			{
				SetMissionClear(1);
			}
		}

		void SetMissionClear(int _clearNum)
		{
			labMission_[_clearNum].text = labMission_[_clearNum].text;
			labMission_[_clearNum].cachedGameObject.SetActive(true);
			check_ClearNow_[_clearNum] = true;
			check_Cleared_[_clearNum] = true;
			// Resetting aniOff_ means a clear arriving after Off still gets its particles on the
			// next FinishAlpha.
			aniOff_ = false;
			tweenAlpha_.PlayForward();
			SoundMgr.PlayUISound(SoundMgr.eUISound.Bonus_Mission);
		}
		
		public void FinishAlpha()
		{
			//이미 다 키고 끈 라벨은 켜지 않는다.
			if(aniOff_)
			{
				for(int i=0;i<labMission_.Length;i++) 
					labMission_[i].cachedGameObject.SetActive(false);
				return;
			}

			//이번에 킨 라벨들은 에프레 작동 시킴.
			for(int i=0;i<check_ClearNow_.Length;i++)
			{
				if(check_ClearNow_[i])
				{
					aniMission_[i].gameObject.SetActive(true);
					aniMission_[i].Play();
					check_ClearNow_[i] = false;
				}
			}

			// Invoke looks up Off by name, so renaming that method would silently stop the
			// fade-out.
			Invoke("Off", 3f);
		}
		void Off()
		{
			aniOff_ = true;
			tweenAlpha_.PlayReverse();
		}

		string GetMissionType(Data.eStageClearSubType _type)
		{
			if(_type == Data.eStageClearSubType.PerfectRace)
				return Constants.STR.BonusMission_PerfectRace;
			if(_type == Data.eStageClearSubType.NearMiss)
				return Constants.STR.BonusMission_NearMiss;
			if(_type == Data.eStageClearSubType.NitroMaxUse)
				return Constants.STR.BonusMission_Nitro;
			if(_type == Data.eStageClearSubType.Jump)
				return Constants.STR.BonusMission_Jump;
			return null;
		}
	}
}
