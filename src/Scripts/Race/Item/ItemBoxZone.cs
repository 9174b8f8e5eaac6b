/*
 * Manages a track spot that shows either an item box or a booster object. On Start a race-item
 * spot loads up to six rank-based item probability tables and the booster parameters, while a
 * booster-only spot starts in the booster state. ChangeState sets the visuals, and for a race-item
 * spot any non-box state starts RespawnItemBox, which brings the box back after createItemBoxTime.
 * CorItemVisible runs every 0.1 seconds while the spot is enabled and hides both objects when the
 * local player is far from this spot along the track.
 */
using Revolt3.Car;
using Revolt3.Library;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class ItemBoxZone : MonoBehaviour
    {
        public enum State
        {
            ItemBox = 0,
            BoosterZone,
        }

        public enum eTYPE
        {
            RaceItem = 0,
            RewardBox,
            BoosterOnly,
        }

        [SerializeField] GameObject itemBox;
        [SerializeField] GameObject itemBooster;

        /// <summary>
        /// ブースターの譲渡発生時のプレイヤーへのパラメーター適用用
        /// </summary>
        public float BoosterDurationTime_ = 1.0f;       //ブースターデュレーション
        public float BoosterDecelationTime_ = 0.50f;    //ブースター減速時間
        public float BoosterTorqueRate_ = 1.25f;        //ブースターによるトルク増加レート
        [SerializeField] float createItemBoxTime = 5.0f;   // アイテムボックスが生成される時間 (アイテムを取ってから)

        /// <summary>
        /// This is the first probability table ID. Start reads it and the next five consecutive
        /// IDs.
        /// </summary>
        [SerializeField] int tableType = 2000;
        [System.NonSerialized] public State CurrentState;
        public eTYPE Type_;

        /// <summary>
        /// ブースターゾーンが何番目に配置されているか
        /// </summary>
        public int ItemPos_ = 0;


        //----------------------------------------------------
        // <constParam>
        //----------------------------------------------------
        private BoosterItem EmptyBooster;
        #region ItemState
        /// <summary>
        /// Caches the spot's position along the track, once MapManager can resolve it, for use by
        /// CorItemVisible.
        /// </summary>
        public struct SITEMSTATE
        {
            public bool isInit;
            public float fRate;
            public void Init()
            {
                isInit = false;
                fRate = 0.0f;
            }
        };
        SITEMSTATE m_ItemState = new SITEMSTATE();
        Transform m_Tr = null;
        Coroutine corItemVisible_ = null;
        #endregion
        /// <summary>
        /// Awake runs before OnEnable, so m_Tr is set before CorItemVisible first reads it.
        /// </summary>
        private void Awake()
        {
            m_Tr = this.transform;
        }
        private void Start()
        {
            m_ItemState = new SITEMSTATE();
            m_ItemState.Init();
            switch (Type_)
            {
                case eTYPE.RaceItem:
                    // A value of 1 is treated as the default ID 2000.
                    if (tableType == 1)
                        tableType = 2000;

                    List.Clear();
                    // Tables load in order from the start ID and loading stops at the first
                    // missing ID, so gaps cut the list short.
                    for (int i = 0; i < 6; i++)
                    {
                        var table = MyData.Data.DataManager.GetRV3_ItemProbTable(tableType + i);
                        if (table != null)
                            List.Add(table);
                        else
                            break;
                    }

                    // When booster table 201 exists, it overrides the default booster values set
                    // above.
                    var boosterTable = MyData.Data.DataManager.GetRV3_BoosterTable(201);
                    if (boosterTable != null)
                    {
                        BoosterDurationTime_ = boosterTable.Duration;
                        BoosterDecelationTime_ = boosterTable.DecelationTime;
                        BoosterTorqueRate_ = boosterTable.SpeedRate;
                    }

                    // 静から開始
                    break;
                case eTYPE.BoosterOnly:
                    // ブースターから開始
                    CurrentState = State.BoosterZone;
                    break;
            }
            // A race-item spot starts in its default state, ItemBox, so no respawn coroutine
            // starts here.
            ChangeState(CurrentState);
        }
        System.Collections.Generic.List<MyData.Data.RV3_ItemProbTable> List = new System.Collections.Generic.List<MyData.Data.RV3_ItemProbTable>();
        /// <summary>
        /// ランキングを渡してそのランキングで取れるアイテムのテーブルを返却 
        /// </summary>
        public MyData.Data.RV3_ItemProbTable GetTable(int v_Rank)
        {
            // Rank 1 always gets the first table. For other ranks the rate is rank divided by the
            // player count, and the first table whose CurrentRankRate is at least that rate is
            // used.
            if (List.Count == 0) return null;
            if (v_Rank == 1) return List[0];
            float allCount = GameManager.Instance.RaceManager.MaxPlayer;
            // For example, rank 3 of 8 gives 0.375. With thresholds of 0.25 and 0.5, the second
            // table is picked.
            float rate = (float)v_Rank / allCount;
            for (int i = 0; i < List.Count; i++)
            {
                if (rate <= List[i].CurrentRankRate)
                    return List[i];
            }
            // If no threshold is reached, the last table is used.
            return List[List.Count - 1];
        }

        /// <summary>
        /// アイテムブロックのオブジェクトをリセット(PrepareでのAPI)
        /// </summary>
        public void Reset()
        {
            // Both objects are hidden but the state is recorded as ItemBox. The string form of
            // StopCoroutine matches the string form used to start RespawnItemBox.
            SetState(State.ItemBox, false);
            switch (Type_)
            {
                case eTYPE.RaceItem:
                    StopCoroutine("RespawnItemBox");
                    break;
                // Only the stored state changes here. The visuals follow on the next
                // CorItemVisible tick, which calls SetState with CurrentState.
                case eTYPE.BoosterOnly:
                    // ブースターから開始
                    CurrentState = State.BoosterZone;
                    break;
            }

        }

        /// <summary>
        /// アイテムボックスのオブジェクトをアクティブに (レーススタート直前のAPI)
        /// </summary>
        public void ChangeState(State state)
        {
            SetState(state);
            switch (Type_)
            {
                case eTYPE.RaceItem:
                    // A race-item spot starts its respawn timer when it leaves the item box state.
                    if (!state.Equals(State.ItemBox))
                        StartCoroutine("RespawnItemBox");
                    break;
                case eTYPE.BoosterOnly:
                    break;
            }
        }
        private void OnEnable()
        {
            // Clearing the cached track position makes the coroutine resolve it again after each
            // enable.
            m_ItemState.Init();
            corItemVisible_ = StartCoroutine(CorItemVisible());
        }

        private void OnDisable()
        {
            if (corItemVisible_ != null)
            {
                StopCoroutine(corItemVisible_);
                corItemVisible_ = null;
            }
        }

        /// <summary>
        /// アイテム演出状態をセット
        /// </summary>
        private void SetState(State state, bool isForceHide = false)
        {
            // With force hide both objects are turned off, but the given state is still stored, so
            // it can be shown again later.
            var flag = (state.Equals(State.ItemBox));
            if(isForceHide)
            {
                itemBox.SetActiveWithNullChk(false);
                itemBooster.SetActiveWithNullChk(false);
            }
            else
            {
                itemBox.SetActiveWithNullChk(flag);
                itemBooster.SetActiveWithNullChk(!flag);
            }
            CurrentState = state;
        }

        /// <summary>
        /// アイテムブロック生成コルーチン
        /// </summary>
        System.Collections.IEnumerator RespawnItemBox()
        {
            // Waits createItemBoxTime seconds, 5 by default, before the box reappears.
            yield return new WaitForSeconds(createItemBoxTime);
            ChangeState(State.ItemBox);
        }

        /// <summary>
        /// 各ボックスの見た目状態チェック
        /// </summary>
        System.Collections.IEnumerator CorItemVisible()
        {
            float fLimitRate = 0.1f;
            while (true)
            {
                if (!m_ItemState.isInit)
                {
                    float fRate = 0.0f;
                    Vector3 vPos = m_Tr.position;
                    // The position lookup is retried every tick until it succeeds. Until then the
                    // spot counts as visible.
                    if (MapManager.Instance.PosToCursorRate(ref vPos, ref fRate))
                    {
                        m_ItemState.isInit = true;
                        m_ItemState.fRate = fRate;
                        fLimitRate = MapManager.Instance.CullingRate;
                    }
                }
                bool isVisible = true;
                if (m_ItemState.isInit)
                {
                    // The spot is hidden when the local player is outside the window of minus to
                    // plus CullingRate around this spot's track rate.
                    if (!CarManager.Instance.IsValidDistAtLocalPlayer(m_ItemState.fRate, -fLimitRate, fLimitRate))
                    {
                        isVisible = false;
                    }
                }

                SetState(this.CurrentState, !isVisible);

                // Visibility is refreshed every 0.1 seconds rather than every frame.
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
