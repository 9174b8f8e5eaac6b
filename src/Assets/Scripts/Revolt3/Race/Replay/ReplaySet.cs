/*
 * Gathers every recorded stream for one car in a replay: movement, flips, item pickups and uses,
 * nitro and car events. It also keeps what is needed to rebuild that car. The player's set copies
 * part, upgrade, paint and decal data from its CarTableData so GetCarTableData can rebuild it on
 * playback. AI sets keep only an AI car index. ReplayMgr serializes each set whole, one file per
 * car slot.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Revolt3.Replay
{
    using Race.Item;
    using Car;

    [System.Serializable]
    public class ReplaySet
    {
        public List<MoveRecorder> moveRec_;

        public List<FlipRecorder> flipRec_;

        public List<ItemGetRecorder> itemGetRec_;
        public List<ItemEventRecorder> itemEventRec_;
        public List<NitroRecorder> nitroRec_;

        public List<CarEventRecorder_Explosion> explosionRec_;
        public List<CarEventRecorder_SetMoveState> moveStateRec_;
        public List<CarEventRecorder_Freeze> freezeRec_;
        public List<CarEventRecorder_StopMove> stopMoveRec_;

        public CarParts carParts_;

        public bool isPlayer_;
        public int aiCarIndex_;
        public int startBoosterType_;
        public bool IsPlaying_;

        public ReplaySet(CarTableData _table, bool _isPlayer, int _aiCarIndex = 0)
        {
            IsPlaying_ = false;
            moveRec_ = new List<MoveRecorder>();
            flipRec_ = new List<FlipRecorder>();

            itemGetRec_ = new List<ItemGetRecorder>();
            itemEventRec_ = new List<ItemEventRecorder>();
            nitroRec_ = new List<NitroRecorder>();

            explosionRec_ = new List<CarEventRecorder_Explosion>();
            moveStateRec_ = new List<CarEventRecorder_SetMoveState>();
            freezeRec_ = new List<CarEventRecorder_Freeze>();
            stopMoveRec_ = new List<CarEventRecorder_StopMove>();

            // Only the player's set fills carParts_. For AI sets it stays null and aiCarIndex_ is
            // used instead, while for the player aiCarIndex_ is left at 0.
            if (_isPlayer)
            {
                // 차량 이동재생용 인식자
                carParts_ = new CarParts();
                carParts_.jointid = _table.jointid;
                carParts_.operationLevel = _table.operationLevel;
                carParts_.controlLevel = _table.controlLevel;
                carParts_.tireLevel = _table.tireLevel;
                carParts_.upgradeLevel = _table.upgradeLevel;
                carParts_.operationStep = _table.operationStep;
                carParts_.controlStep = _table.controlStep;
                carParts_.tireStep = _table.tireStep;
                carParts_.paintInfo = _table.paintInfo;
                carParts_.decalSlot = _table.decalSlot;
                carParts_.decalBuyInfo = _table.decalBuyInfo;
            }
            else
            {
                aiCarIndex_ = _aiCarIndex;
            }
            isPlayer_ = _isPlayer;
        }

        /// <summary>
        /// Builds a new CarTableData from carParts_ on each call.
        /// </summary>
        public CarTableData GetCarTableData()
        {
            CarTableData _table = new CarTableData(carParts_);
            return _table;
        }

        /// <summary>
        /// Empties every record list but keeps the list objects, carParts_, isPlayer_, aiCarIndex_
        /// and IsPlaying_, so the same set can record another race.
        /// </summary>
        public void Clear()
        {
            moveRec_.Clear();
            flipRec_.Clear();
            itemGetRec_.Clear();
            itemEventRec_.Clear();
            nitroRec_.Clear();
            explosionRec_.Clear();
            moveStateRec_.Clear();
            freezeRec_.Clear();
            stopMoveRec_.Clear();
        }
    }
}
