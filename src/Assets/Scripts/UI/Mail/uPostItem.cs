/*
 * Displays one stashed mail: title and body text, a message or race-style icon, the reward icon
 * and count, and a live countdown to expiry. Set must be called with a MailItem; it copies the
 * mail index and reward type. OnClick_Accept and the countdown later pass these to
 * uStashMenu.Instance to accept or remove the row. Both do nothing to the stash when no uStashMenu
 * instance exists.
 */
using UnityEngine;
using System;
using System.Collections;
using MyData.Data;
using Revolt3;
using User = Revolt3.User;

namespace UISystem.Mail
{
    public class uPostItem : MonoBehaviour
    {
        #region UI
        [SerializeField] UISprite iconRace_;
        [SerializeField] UISprite iconMsg_;
        [SerializeField] UILabel labTitleRace_;
        [SerializeField] UILabel labTitleMsg_;
        [SerializeField] UILabel labRemainTime_;
        [SerializeField] UILabel labValue_;
        [SerializeField] UISprite iconReward_;
        [SerializeField] UILabel labRewardCount_;
        [SerializeField] UISprite iconVipReward_;
        [SerializeField] UILabel labVipCount_;
        #endregion

        #region vars
        /// <summary>
        /// Mail index from the server data, and the key under which uStashMenu stores this row.
        /// </summary>
        public int index_ { get; private set; }
        public eRewardType rewardType_ { get; private set; }

        TimeSpan remainTimer_;
        #endregion

        #region methods
        public void Set(User.Data.MailItem _mailItem)
        {
            index_ = _mailItem.index_;
            rewardType_ = _mailItem.rewardType_;

            try
            {
                // A numeric title is treated as a string-table id: "1203" shows
                // GameManager.GetString(1203). Text that does not parse throws, and the catch
                // shows it unchanged.
                int index = 0;
                index = Convert.ToInt32(_mailItem.title_);
                labTitleRace_.text = GameManager.GetString(index);
                labTitleMsg_.text = GameManager.GetString(index);
            }
            catch
            {
                labTitleRace_.text = _mailItem.title_;
                labTitleMsg_.text = _mailItem.title_;
            }

            if (_mailItem.type_ == User.Data.MailItem.eType.MESSAGE)
            {
                iconMsg_.cachedGameObject.SetActive(true);
                iconRace_.cachedGameObject.SetActive(false);
                labValue_.text = _mailItem.value_;
            }
            else
            {
                iconMsg_.cachedGameObject.SetActive(false);
                iconRace_.cachedGameObject.SetActive(true);
                // Types other than MESSAGE, WGP and EVENT keep whatever sprite the prefab had.
                if (_mailItem.type_ == User.Data.MailItem.eType.WGP)
                    iconRace_.spriteName = "icon_Mode_WGP";
                else if (_mailItem.type_ == User.Data.MailItem.eType.EVENT)
                    iconRace_.spriteName = "icon_news";

                try
                {
                    int index = 0;
                    index = Convert.ToInt32(_mailItem.value_);
                    labValue_.text = GameManager.GetString(index);
                }
                catch
                {
                    labValue_.text = _mailItem.value_;
                }
            }

            SetRewardIcon(_mailItem);

            StartCoroutine(CorRemainTimer(_mailItem.expireDate_));
        }

        void SetRewardIcon(User.Data.MailItem _mailItem)
        {
            if (rewardType_ == eRewardType.None)
            {
                iconReward_.cachedGameObject.SetActive(false);
                iconVipReward_.cachedGameObject.SetActive(false);
                return;
            }

            // VIP card rewards use their own icon with a fixed "X 5" label. The sprite name is
            // "icon-" plus the enum name, e.g. "icon-VipCard2".
            if (rewardType_ == eRewardType.VipCard1 || rewardType_ == eRewardType.VipCard2 || rewardType_ == eRewardType.VipCard3)
            {
                iconReward_.cachedGameObject.SetActive(false);
                iconVipReward_.cachedGameObject.SetActive(true);
                labVipCount_.text = "X 5";
                iconVipReward_.spriteName = Values.MakeString("icon-", _mailItem.rewardType_.ToString());
            }
            else
            {
                iconReward_.cachedGameObject.SetActive(true);
                iconVipReward_.cachedGameObject.SetActive(false);
                // The "#,0" format adds group separators; 12345 becomes "X 12,345" in a culture
                // that groups with commas.
                labRewardCount_.text = Values.MakeString("X ", _mailItem.rewardQty_.ToString("#,0"));
                if (rewardType_ == eRewardType.Item)
                {
                    // Item rewards look up the item table. An unknown id clears the sprite, and
                    // piece materials share one generic sprite.
                    RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable(_mailItem.itemId_);
                    if (itemTable == null)
                        iconReward_.spriteName = string.Empty;
                    else
                    {
                        if (itemTable.MaterialType == eMaterialType.Piece)
                            iconReward_.spriteName = "icon_piece";
                        else
                            iconReward_.spriteName = itemTable.MaterialIcon;
                    }
                }
                else if (rewardType_ == eRewardType.None)
                    iconReward_.spriteName = string.Empty;
                else
                    iconReward_.spriteName = Constants.GetRewardIconName(_mailItem.rewardType_);
            }
        }

        void SetRemainTime()
        {
            // With at least one day left it shows whole days, otherwise hours. The "0" format
            // rounds, so 1.6 days shows 2 and 0.3 hours shows 0.
            if (remainTimer_.TotalDays >= 1d)
                labRemainTime_.text = string.Format(Constants.STR.Mail_Delete_Day, remainTimer_.TotalDays.ToString("0"));
            else
                labRemainTime_.text = string.Format(Constants.STR.Mail_Delete_Time, remainTimer_.TotalHours.ToString("0"));
        }

        /// <summary>
        /// Recomputes the remaining time from DateClass.Now every second. When it reaches zero, the
        /// row asks the stash menu to destroy it and the loop ends. Unity also stops the coroutine
        /// if the object is destroyed first.
        /// </summary>
        IEnumerator CorRemainTimer(DateTime expireDate)
        {
            while (true)
            {
                remainTimer_ = expireDate - DateClass.Now;
                if (remainTimer_.TotalSeconds <= 0d)
                {
                    if (uStashMenu.Instance != null)
                        uStashMenu.Instance.DestroyMail(index_);
                    break;
                }
                SetRemainTime();

                yield return new WaitForSeconds(1f);
            }
        }
        #endregion

        #region UI_Events
        public void OnClick_Accept()
        {
            if (uStashMenu.Instance != null)
            {
                // VIP card rewards use the gift route, which opens a result popup; all others use
                // the plain accept request.
                if (rewardType_ == eRewardType.VipCard1 || rewardType_ == eRewardType.VipCard2 || rewardType_ == eRewardType.VipCard3)
                    uStashMenu.Instance.AcceptMail_Gift(index_, rewardType_);
                else
                    uStashMenu.Instance.AcceptMail(index_);
            }
        }
        #endregion
    }
}
