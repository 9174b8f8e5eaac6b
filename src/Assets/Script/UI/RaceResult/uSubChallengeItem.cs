/*
 * Shows one sub-challenge row on the race result screen. SetBase writes the challenge name and
 * target value, Set adds the success mark and the earned reward, Fail shows the failure mark with
 * the reward hidden, and Hide removes the row. IsSuccess records which case applied, so the two
 * animation methods play only for a cleared row.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Mode;
using MyData.Data;

namespace Revolt3.UI.RaceResult
{
    public class uSubChallengeItem : MonoBehaviour
    {

        public UISprite     Sprite_Check;
        public UILabel      Label_Type;
        public UILabel      Label_Value;
        public UILabel      Label_ValueString;
        public uReward      Reward;

        [SerializeField]    Animator        AniEF; 

        /// <summary>
        /// Starts true, so a row never passed to Set, Fail or Hide still plays its animations.
        /// </summary>
        public bool         IsSuccess = true;

        public void Hide()
        {
            gameObject.SetActive(false);
            // Clearing the flag keeps PlayAniEF and RewardPlayAniEF from animating a hidden row.
            IsSuccess = false;
        }

        public void Fail(eStageClearSubType _SubType, int _StageClearSubValue)
        {
            SetBase(_SubType, _StageClearSubValue);
            Sprite_Check.spriteName = "icon_1";
            Reward.Hide();
            gameObject.SetActive(true);
            IsSuccess = false;
        }

        public void Set(ResultReward _Item ,int _StageClearSubValue)
        {
            SetBase(_Item.SubType, _StageClearSubValue);
            Sprite_Check.spriteName = "icon_2";

            Reward.Set(_Item.Type, _Item.Value);
            gameObject.SetActive(true);
            IsSuccess = true;
        }

        public void PlayAniEF()
        {
            if (!IsSuccess) { return; }
            
            AniEF.SetBool("IsSuccess", true);
        }

        public void RewardPlayAniEF()
        {
            if (!IsSuccess) { return; }

            Reward.PlayAniEF();
        }

        public void SetBase(eStageClearSubType _SubType ,int _StageClearSubValue)
        {
            Label_Type.text = GameManager.GetEnumString(_SubType.ToString());

            // Grouped with commas and at least one digit, e.g. 12345 becomes "12,345" and 0 stays
            // "0".
            Label_Value.text = _StageClearSubValue.ToString("###,##0");

            // Each listed type clears the suffix label; any other type leaves whatever text it
            // already had.
            if (_SubType == eStageClearSubType.Drift)
            {
                Label_ValueString.text = string.Empty;
            }
            else if (_SubType == eStageClearSubType.Jump)
            {
                Label_ValueString.text = string.Empty;
            }
            else if (_SubType == eStageClearSubType.NearMiss)
            {
                Label_ValueString.text= string.Empty;
            }
            else if (_SubType == eStageClearSubType.NitroMaxUse)
            {
                Label_ValueString.text = string.Empty;
            }
            else if (_SubType == eStageClearSubType.PerfectRace)
            {
                Label_ValueString.text = string.Empty;
            }
        }

    }
}
