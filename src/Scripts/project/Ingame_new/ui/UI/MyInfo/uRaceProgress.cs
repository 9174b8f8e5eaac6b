/*
 * Computes two completion ratios for the progress screen: campaign stages cleared against the
 * total campaign stage count, and monthly limit-challenge stages cleared against all such stages.
 * Each ratio is passed with a formatted message to its own graph, on Start or on each Set call.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using static Revolt3.User.Data;
using STR = Revolt3.Constants.STR;
using GlobalWeight_INT = Revolt3.Constants.GlobalWeight_INT;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 레이스 진행현황
    /// 
    /// 스테이지는 스테이지 완료 하면 다음 스테이지가 활성화 된다
    /// </summary>
    public class uRaceProgress : MonoBehaviour
    {
        [SerializeField]
        private uRaceGraph campaignGraph_;
        [SerializeField]
        private uRaceGraph limitGraph_;

        void Start()
        {
            Set();
        }

        public void Set()
        {
            /// 캠페인 챕터 완료 상태
            float count = 0;
            // Chapter 0 leaves the count at 0. Otherwise each full chapter before the current one
            // adds StageCount, so with a StageCount of 10, chapter 3 stage 4 gives 2 * 10 + 4 =
            // 24.
            if (GameManager.Instance.UserData.ProgressChapterNum > 0)
            {
                count = ((GameManager.Instance.UserData.ProgressChapterNum - 1) * GlobalWeight_INT.StageCount
                                + GameManager.Instance.UserData.ProgressStageNum);
            }
            float totalCount = GlobalWeight_INT.CampaignChapterCount * GlobalWeight_INT.StageCount;

            string msg = string.Format(STR.Progress_Chapter, GameManager.Instance.UserData.ProgressChapterNum, GameManager.Instance.UserData.ProgressStageNum);

            /// 이달의 차량 챌린지 완료 상태
            float limitTotalCount = 0;
            float limitCount = 0;

            /// 이달의 차량 챌린지 전체 갯수
            RV3_LimitGroupTable[] table = DataManager.GetRV3_LimitGroupTables();
            limitTotalCount = table.Length * Revolt3.Constants.Limit.MaxStageCount;
            
            /// 클리어 한 스테이지 갯수
            for (int i = 0; i < table.Length; i++)
            {
                // Each group's stages are taken as MaxStageCount consecutive IDs starting at
                // StartID; the post-increment queries the current ID before advancing.
                int stageNum = table[i].StartID;
                for (int j = 0; j < Revolt3.Constants.Limit.MaxStageCount; j++)
                {
                    // Only a state equal to EClear.Normal is counted.
                    if (GameManager.Instance.UserData.GetCampaignClearState(stageNum++) == (int)EClear.Normal)
                    {
                        limitCount++;
                    }
                }
            }

            string msgLimit = string.Format(STR.Progress_Limit, limitCount.ToString("0"));


            campaignGraph_.Set(msg, count / totalCount);
            // Both divisions are done in float; with no limit groups both operands are 0 and the
            // second ratio is NaN.
            limitGraph_.Set(msgLimit, limitCount / limitTotalCount);
        }
    }
}
