/*
 * Runs a popup that lists GP race rewards. The opening Value chooses the reward day type and
 * whether the daily title or the race-end title is shown. OnEnable fills the label texts from the
 * string table. The Set coroutine walks the WGP reward table and keeps the rows that match both
 * the current GP car rank and the day type. It reuses uRewardItem rows already in items_, and
 * creates new rows from the prefab only when there are more matches than pooled rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using System;
using Revolt3.Library;
using Boomlagoon.JSON;
using MyData.Data;
using UISystem.Mode;

namespace UISystem
{
    public class uPopupMode_Rewards : SubUIBase
    {
        public class Value : UIValueBase
        {
            public eGPType          mode_;
            public eRaceDayType     type_;

            public Value(eRaceDayType _type, eGPType _mode)
            {
                this.type_ = _type;
                this.mode_ = _mode;
            }
        }

        [SerializeField]
        UILabel labTitleRewards_;

        [SerializeField]
        UILabel labTitle_RaceEnds_;
        [SerializeField]
        UILabel labTitle_DailyPos_;
        [SerializeField]
        UILabel labDone_;

        [SerializeField]
        UIPanel panelScroll_;

        [SerializeField]
        Transform traParent_;
        [SerializeField]
        GameObject prefab_;

        /// <summary>
        /// A row pool that lasts across openings. Each Set pass fills it again from index 0, and it
        /// grows only when a pass needs more rows than it holds.
        /// </summary>
        public  List<uRewardItem>       items_          = new List<uRewardItem>();
        
        #region OVERRIDE
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MODE_REWARDS;
        }
        
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The value is cast without a check, so the popup must be opened with this Value type.
            Value _val = (Value)_value; 

            if (_val.type_ == eRaceDayType.Daily)
            {
                labTitle_RaceEnds_.cachedGameObject.SetActive(false);
                labTitle_DailyPos_.cachedGameObject.SetActive(true);
            }
            else
            {
                labTitle_RaceEnds_.cachedGameObject.SetActive(true);
                labTitle_DailyPos_.cachedGameObject.SetActive(false);
            }

            // Started as a coroutine, so rows can be built across several frames while the base
            // open logic goes on at once.
            StartCoroutine(Set(_val.type_, _val.mode_));

            return base.OnOpen(_value);
        }

        void OnEnable()
        {
            labTitleRewards_.text = GameManager.GetString(Constants.STR.REWARDS);
            labTitle_RaceEnds_.text = GameManager.GetString(Constants.STR.RACE_ENDS_LEADERBOARDR_EWARDS);
            labTitle_DailyPos_.text = GameManager.GetString(Constants.STR.Daily_Pos_Comma_Rewards);
            labDone_.text = GameManager.GetString(Constants.STR.Done);

        }
        #endregion

        private IEnumerator Set(eRaceDayType _type, eGPType _mode)
        {
            // Puts the scroll panel one depth above the enclosing panel, so the list draws over
            // the popup background.
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;

            RV3_WGPRewardTable[] _wgpReward = DataManager.GetRV3_WGPRewardTables();

            int _itemIndex = 0;
            for (int i = 0; i < _wgpReward.Length; ++i)
            {
                // A row matches only when both its rank type and its day type fit, so the number
                // of rows depends on the current GP car rank.
                if (_wgpReward[i].RankType == Revolt3.Mode.GPMgr.Instance.curGpxCarRank && _wgpReward[i].RaceDayType == _type)
                {
                    // When the pool has no row at this index, a new row is made from the prefab;
                    // otherwise the existing row is reused with the new data.
                    if (_itemIndex >= items_.Count)
                    {
                        GameObject _objItem = Instantiate(prefab_) as GameObject;
                        _objItem.SetActive(true);
                        _objItem.transform.parent = traParent_;
                        // Rows are spaced 68 units apart going down. Index 0 sits at y 0 and index
                        // 2 at y -136. The post-increment moves _itemIndex on to the next slot.
                        _objItem.transform.localPosition = new Vector3(0, -68 * _itemIndex++, 0);
                        _objItem.transform.localScale = Constants.Vec3.One;

                        uRewardItem l_Item = _objItem.GetComponent<uRewardItem>();
                        if (l_Item != null)
                        {
                            l_Item.Set(_wgpReward[i]);
                            items_.Add(l_Item);
                        }

                        // Waits one frame after each new row, so a long list is spread over
                        // frames; reused rows are filled without waiting.
                        yield return new WaitForEndOfFrame();
                    }
                    else
                    {
                        items_[_itemIndex++].Set(_wgpReward[i]);
                    }
                }
            }
        }
    }
}
