/*
 * Shows one reward amount with an icon chosen by reward type. Set shows either "0" or, when the
 * animation is turned off, the final value. PlayAniEF then counts up from 0 to the stored value.
 */
using UnityEngine;
using System.Collections;

using Revolt3;

namespace Revolt3.UI
{
    public class uReward : MonoBehaviour
    {
        private const float MAX_COUNTING_TIME = 0.8f;
        /// <summary>
        /// The count-up takes about this many steps.
        /// </summary>
        private const int MAX_UPDATE_COUNTING = 40;

        public UILabel Label_Value;
        public UISprite Sprite_Icon;

        private int nowValue;

        public void PlayAniEF()
        {
            this.gameObject.SetActive(true);
            StartCoroutine(StartEFAni());
        }

        IEnumerator StartEFAni()
        {
            if (Label_Value == null)
                yield break;

            Revolt3.SoundMgr.PlayUISound(Revolt3.SoundMgr.eUISound.End_money);
            yield return new WaitForFixedUpdate();

            int iCurValue = 0;

            float fUpdateTime = 0.02f;
            // The step size is the value divided by 40, with a minimum of 1. For example, 1000
            // moves up 25 every 0.02 seconds, while 10 moves up 1 at a time over ten steps.
            int iUpdateCount = nowValue / MAX_UPDATE_COUNTING;
            if (iUpdateCount.Equals(0)) iUpdateCount = 1;

            // A value of zero or less skips the loop. The line after the loop always writes the
            // exact final value.
            while (iCurValue < nowValue)
            {
                Label_Value.text = iCurValue.ToString("#,0");
                yield return new WaitForSeconds(fUpdateTime);
                iCurValue += iUpdateCount;
            }

            Label_Value.text = nowValue.ToString("#,0");
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(MyData.Data.eRewardType _Type, int _Value, bool _isNotPlayAni = false)
        {
            gameObject.SetActive(true);
            if (_Type == MyData.Data.eRewardType.Coin)
            {
                Sprite_Icon.spriteName = "icon_big-coins";
            }
            else if (_Type == MyData.Data.eRewardType.Gem)
            {
                Sprite_Icon.spriteName = "icon_gems";
            }
            else if (_Type == MyData.Data.eRewardType.Item)
            {
                Sprite_Icon.spriteName = "icon_parts_white";
            }
            else if (_Type == MyData.Data.eRewardType.BP)
            {
                Sprite_Icon.spriteName = "icon_bp";
            }
            else if(_Type == MyData.Data.eRewardType.LP)
            {
                Sprite_Icon.spriteName = "icon_lp_big";
            }
            else if(_Type == MyData.Data.eRewardType.XP)
            {
                Sprite_Icon.spriteName = "icon_xp";
            }
            else
            {
                // Reward types not listed above get no icon.
                Sprite_Icon.spriteName = string.Empty;
            }

            if (_isNotPlayAni)
                Label_Value.text = _Value.ToString("#,0");
            else
                Label_Value.text = "0";
            // Stored for PlayAniEF, which reads it when it counts up.
            nowValue = _Value;
        }

    }
}
