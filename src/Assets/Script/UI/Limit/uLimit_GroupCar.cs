/*
 * Fills the limit-mode group popup from one limit group table row: it shows the group title and
 * the entry cars in either a four-slot or a six-slot layout. Each car is flagged when it can be
 * earned as a piece reward from the group's campaign stages. OnOpen does all of this before
 * handing off to the base class, and the popup leaves its parent UI visible.
 */
using Revolt3;
using Revolt3.UI.Limit;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using MyData.Data;

namespace UISystem
{
    public class uLimit_GroupCar : SubUIBase
    {
        /// <summary>
        /// Carries the table row passed to OnOpen; the argument must be this type or the cast in
        /// OnOpen throws.
        /// </summary>
        public class Value : UIValueBase
        {
            public RV3_LimitGroupTable Table_ = null;

            public Value(RV3_LimitGroupTable _Table)
            {
                Table_ = _Table;
            }
        }

        [SerializeField]
        private List<GroupCarItem> List4 = new List<GroupCarItem>();
        [SerializeField]
        private List<GroupCarItem> List6 = new List<GroupCarItem>();

        [SerializeField]
        private UILabel Lable_Title;

        [SerializeField]
        private GameObject go4Parent;
        [SerializeField]
        private GameObject go6Parent;

        private Value Value_ = null;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LIMIT_GROUP_CAR;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Value_ = (Value)_value;
            var table = Value_.Table_;

            Lable_Title.text    = GameManager.GetString(table.GroupString);

            List<int> joinIdList    = new List<int>();
            // Ten consecutive stage IDs from StartID are scanned, e.g. StartID 500 checks 500
            // through 509; the ID advances before any skip, so a missing stage does not stall the
            // scan.
            int stageId             =table.StartID;
            for (int i = 0; i < 10; ++i)
            {
                var tableCampaign = DataManager.GetRV3_CampaignModeTable(stageId++);
                if (tableCampaign == null)
                {
                    continue;
                }
                var tableItem = DataManager.GetRV3_ItemTable(tableCampaign.ClearRewardFirstIcon1);
                // Only first-clear rewards that are car pieces with a car link of 1 or more count,
                // and each linked car ID is collected once.
                if (tableItem == null || tableItem.MaterialType != eMaterialType.Piece || tableItem.CarConnect < 1)
                {
                    continue;
                }
                
                if (!joinIdList.Contains(tableItem.CarConnect))
                {
                    joinIdList.Add(tableItem.CarConnect);
                    Debug.Log("Joint ID : " + tableItem.CarConnect);
                }
            }

            // EnterCar5 set to -1 selects the four-car layout and ignores slots 5 and 6; any other
            // value uses all six, so List4 needs four entries and List6 six.
            if (table.EnterCar5 == -1)
            {
                go4Parent.SetActive(true);
                go6Parent.SetActive(false);

                // The second argument marks whether that entry car is obtainable from the scanned
                // stages.
                List4[0].Set(table.EnterCar1, joinIdList.Contains(table.EnterCar1));
                List4[1].Set(table.EnterCar2, joinIdList.Contains(table.EnterCar2));
                List4[2].Set(table.EnterCar3, joinIdList.Contains(table.EnterCar3));
                List4[3].Set(table.EnterCar4, joinIdList.Contains(table.EnterCar4));
            }
            else
            {
                go4Parent.SetActive(false);
                go6Parent.SetActive(true);
                List6[0].Set(table.EnterCar1, joinIdList.Contains(table.EnterCar1));
                List6[1].Set(table.EnterCar2, joinIdList.Contains(table.EnterCar2));
                List6[2].Set(table.EnterCar3, joinIdList.Contains(table.EnterCar3));
                List6[3].Set(table.EnterCar4, joinIdList.Contains(table.EnterCar4));
                List6[4].Set(table.EnterCar5, joinIdList.Contains(table.EnterCar5));
                List6[5].Set(table.EnterCar6, joinIdList.Contains(table.EnterCar6));
            }

            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI()
        {
            // 親のUIを非表示にしない
            return false;
        }
    }
}
