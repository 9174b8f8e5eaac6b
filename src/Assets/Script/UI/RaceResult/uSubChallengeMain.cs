/*
 * Builds the sub-challenge part of the race result screen each time the object is enabled during a
 * race or limit game. SetTitle matches the current stage's sub-challenge types, up to two, against
 * the campaign result's sub rewards and fills the item rows in order as cleared or failed. It then
 * hides unused rows, tells the animator how many rows are in use and shows the total coin reward.
 * The Play methods start the per-row and total reward effects.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using MyData.Data;

namespace Revolt3.UI.RaceResult
{
    public class uSubChallengeMain : MonoBehaviour
    {
        public UILabel      Label_Title_SubChallenge;
        public UILabel      Label_Title_TotalEarning;

        public Transform    TotalRewardPos;
        public uReward      TotalReward;

        [SerializeField]
        Animator            AniEF;


        public uSubChallengeItem[] Item = new uSubChallengeItem[2];

        void OnEnable()
        {
            // Outside race and limit modes, or before the game manager exists, the panel keeps
            // whatever it showed before.
            if (GameManager.Instance == null || (GameManager.Instance.CurrentGameMode != eGameMode.RACE && GameManager.Instance.CurrentGameMode != eGameMode.LIMIT))
            {
                return;
            }

            SetTitle();
        }



        /// <summary>
        /// Nothing animates for a row that was hidden or failed, since the item checks its own
        /// success flag.
        /// </summary>
        public void PlaySubChallenge1()
        {
            Item[0].PlayAniEF();
        }

        public void PlaySubChallenge2()
        {
            Item[1].PlayAniEF();
        }

        public void PlayTotalRewardAniEF()
        {
            TotalReward.PlayAniEF();
        }

        private void SetTitle()
        {
            if (Label_Title_SubChallenge)
            {
                Label_Title_SubChallenge.text = GameManager.GetString(Constants.STR.FINISHED);
            }

            if (Label_Title_TotalEarning)
            {
                Label_Title_TotalEarning.text = GameManager.GetString(Constants.STR.FINISHED);
            }

            var ResultAll =CampaignMgr.Instance.Result; 
            var Table = GameManager.Instance.CurrentStageTable;

            // Counts filled rows and picks the next free slot, so a stage whose first type is NONE
            // puts its second challenge in Item[0].
            int ItemIndex = 0;

            if (Table.StageClearSubType1 != eStageClearSubType.NONE)
            {
                bool IsReward1 = false;
                // Only the first sub reward with a matching type is used; no match means the
                // challenge failed.
                for (int  i = 0; i < ResultAll.SubReward.Count; i++)
                {
                    if (ResultAll.SubReward[i].SubType == Table.StageClearSubType1)
                    {
                        Item[ItemIndex++].Set(ResultAll.SubReward[i], Table.StageClearSubValue1);
                        IsReward1 = true;
                        break;
                    }
                }

                if (!IsReward1)
                {
                    Item[ItemIndex++].Fail(Table.StageClearSubType1, Table.StageClearSubValue1);
                }
            }

            if (Table.StageClearSubType2 != eStageClearSubType.NONE)
            {
                bool IsReward2 = false;
                for (int i = 0; i < ResultAll.SubReward.Count; i++)
                {
                    if (ResultAll.SubReward[i].SubType == Table.StageClearSubType2)
                    {
                        Item[ItemIndex++].Set(ResultAll.SubReward[i], Table.StageClearSubValue2);
                        IsReward2 = true;
                        break;
                    }
                }

                if (!IsReward2)
                {
                    Item[ItemIndex++].Fail(Table.StageClearSubType2, Table.StageClearSubValue2);
                }
            }

            // Example: a first type of Drift that was rewarded and a second type of NONE give
            // ItemIndex 1, so Item[1] is hidden and the animator gets 1.
            for (int i = ItemIndex; i < 2; i++)
            {
                Item[i].Hide();
            }

             AniEF.SetInteger("SubChallengType", ItemIndex);

            if (ItemIndex == 0) // クリア表示を消す
            {
                Label_Title_SubChallenge.gameObject.SetActive(false);
            }
            else
            {
                Label_Title_SubChallenge.gameObject.SetActive(true);
            }

            // The total is always shown as coins, whatever reward types the individual rows had.
            TotalReward.Set(eRewardType.Coin, ResultAll.TotalRewardValue);
        }

        public void Set()
        {
            
        }
    }
}
