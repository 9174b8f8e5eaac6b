/*
 * Level-up popup shown after a race. On open it reports the new level as an achievement, fills up
 * to four reward lines from the level-up table and the mode table, and hides the lines it does not
 * use. A coroutine then reveals the level, the button and the lines on a timer. Continue closes
 * this sub UI and opens the race-result finish screen with the same value it received.
 */
using System.Collections;
using UnityEngine;
using Revolt3;
using MyData.Data;
using UISystem.UserInfo;

namespace UISystem.Effect
{
    public class uLevelUp : SubUIBase
    {
        [SerializeField]
        private UILabel labLevel_;
        [SerializeField]
        private uLevelUpRewardMsg[] rewardMsg_;
        [SerializeField]
        private GameObject btn_;

        [SerializeField]
        private GameObject m_ShareBtn;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_EFFECT_LEVELUP;
        }

        UIRaceRsultValue Value_;
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            NativeServiceMgr.Instance.SetAchieve_Level(GameManager.Instance.UserData.Level);

            // The value must be a UIRaceRsultValue, or the cast throws. It is kept so that
            // Continue can hand it on.
            Value_ = (UIRaceRsultValue)_value;

            btn_.SetActive(false);

            labLevel_.text = GameManager.Instance.UserData.Level.ToString("00");
            // The level text is set now but stays hidden until SetEffect shows it.
            labLevel_.alpha = 0;
            labLevel_.cachedGameObject.SetActive(false);

            RV3_UserLevelUpTable _table = DataManager.GetRV3_UserLevelUpTable( GameManager.Instance.UserData.Level );

            // index is the next free line; each condition that holds fills one. The line order is
            // reward, opened system, opened mode, battery refill, so rewardMsg_ needs at least
            // four entries.
            int index = 0;
            if (_table.RewardType != eRewardType.Null)
            {
                rewardMsg_[index++].Set(_table.RewardType, _table.RewardValue);
            }
            if (_table.OpenSystem != eOpenSystemType.Null)
            {
                rewardMsg_[index++].Set(GameManager.GetEnumString(_table.OpenSystem.ToString()));
            }
            string _Str = GetOpenMode();
            if (_Str != null)
            {
                rewardMsg_[index++].Set(_Str);
            }
            // This uses the same check as the first reward line, so a level with a reward always
            // gets the battery refill line as well.
            if (_table.RewardType != MyData.Data.eRewardType.Null)
            {
                rewardMsg_[index++].Set(GameManager.GetString(Constants.STR.BATTERY_REFILL));
            }

            // Hides every line from the first unused one up to slot 3.
            for (; index < 4; index++)
            {
                rewardMsg_[index].Hide();
            }
            StartCoroutine(SetEffect());

            // SetEffect was started on its own above, so the reveal timing does not depend on the
            // base coroutine.
            return base.OnOpen(_value);
        }

        /// <summary>
        /// Scans every mode row. Modes that open at the current level with ID 2, 3 or 4 map to an
        /// opened-system string. If several match, the last one wins, and null means none opened.
        /// </summary>
        private string GetOpenMode()
        {
            string _result = null;

            int _Level = GameManager.Instance.UserData.Level;

            RV3_ModeTable[] _table = DataManager.GetRV3_ModeTables();
            for (int i = 0; i < _table.Length; i++)
            {
                if (_Level == _table[i].ModeOpenLevel)
                {
                    if(_table[i].ID == 4)
                        _result = GetEnumString(eOpenSystemType.Limit.ToString());
                    else if(_table[i].ID == 2)
                        _result = GetEnumString(eOpenSystemType.GrandPrix.ToString());
                    else if(_table[i].ID == 3)
                        _result = GetEnumString(eOpenSystemType.Multiplay.ToString());
                }
            }

            return _result;
        }

        /// <summary>
        /// Returns null when the string-enum table has no row for the key.
        /// </summary>
        private string GetEnumString(string _type)
        {
            RV3_StringEnumTable _table = DataManager.GetRV3_StringEnumTable(_type);
            if (_table == null)
                return null;

            return _table.Desc;
        }

        public override void OnBtnClose()
        {
            OnClick_Continue();
        }

        /// <summary>
        /// Escape goes to the exit menu's cancel handling instead of closing this popup.
        /// </summary>
        public override void OnKeyEscape()
        {
            uExitMenu.Instance.Event_CancelBtn();
        }

        public void OnClick_Share()
        {
            // The share text is formatted with the player's nickname and current level.
            string desc = string.Format(Revolt3.Constants.STR.FBShare_RaceReport_Desc, GameManager.Instance.UserData.Nickname, GameManager.Instance.UserData.Level);
            FaceBookMgr.Ins.UploadScreenShot(desc, CallbackUpload);
        }

        /// <summary>
        /// An OK result opens a success message box. Otherwise a non-empty error message is shown
        /// under the platform-bind title, and an empty message falls back to the generic error
        /// popup for the result code.
        /// </summary>
        private void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            if (_err == NetworkManager.HttpResult.OK)
            {
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(
                    Constants.STR.FBShare_Success,
                    null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err, null);
            }
        }

        public void OnClick_Continue()
        {
            UIManager.Instance.CloseSubUI(1, new OpenSubUIValue( eSubUI.SU_RACE_RESULT_FINISH, Value_));
        }

        /// <summary>
        /// Timing: one frame, then the sound, 2.5 seconds until the level appears, 0.5 seconds
        /// until the first line and the button, then one more line every 0.5 seconds.
        /// </summary>
        IEnumerator SetEffect()
        {
            yield return new WaitForEndOfFrame();
            Revolt3.SoundMgr.PlayUISound(Revolt3.SoundMgr.eUISound.Bonus_Mission);
            yield return new WaitForSeconds(2.5f);
            labLevel_.cachedGameObject.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            rewardMsg_[0].Play();
            btn_.SetActive(true);

            for (int i = 1; i < rewardMsg_.Length; i++)
            {
                yield return new WaitForSeconds(0.5f);
                rewardMsg_[i].Play();
            }
        }
    }
}
