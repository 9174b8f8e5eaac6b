/*
 * Builds the stats and costs of one car part track (operation, control or tire) from table rows.
 * Each subclass constructor calls Init to load the rows for a step ID and zero its totals, copies
 * the costs of each row, and counts rows into MaxStepCount. It then calls SetData, which calls
 * back into Join to add the stats of row 0 and of each unlocked row. GetNextPos then picks NextID
 * or JumpID, and Step and NextStep are rebased against a starting step level.
 */
using UnityEngine;

using MyData.Data;

namespace Revolt3.Car
{
    /// <summary>
    /// Shared base for the three step types. It holds the rebased step number, the link to the next
    /// step and the cost arrays per row. These arrays stay null if a subclass's Init finds no rows.
    /// </summary>
    public abstract class BaseStep
    {
        #region property

        /// <summary>Step値</summary>
        public int Step         { get; protected set; }
        /// <summary>
        /// Normally the current row's NextID, or its JumpID once GetNextPos returns JumpParts. A
        /// value of 0 means there is no follow-up.
        /// </summary>
        public int NextID       { get; protected set; }
        /// <summary>
        /// The Step value of the NextID row, rebased the same way as Step, or 0 when NextID is 0.
        /// </summary>
        public int NextStep     { get; protected set; }
        /// <summary>
        /// Counts the rows after row 0 that are not JumpParts and have a MaterialType above 0. It
        /// starts at 0 and only subclass constructors raise it.
        /// </summary>
        public int MaxStepCount{ get; protected set; }


        /// <summary>
        /// Indexed by table row and parallel to MaterialCost and CoinCost, with one slot per row
        /// returned for the step ID.
        /// </summary>
        public int[] MaterialType { get; protected set; }
        public int[] MaterialCost { get; protected set; }
        public int[] CoinCost { get; protected set; }
        #endregion // property

        #region public function
        /// <summary>
        /// The coin cost of row 0, or 0 when the array is empty.
        /// </summary>
        public int StepUpCost
        {
            get
            {
                if (CoinCost.Length < 1)    return 0;
                return CoinCost[0];
            }
        }
        /// <summary>マテリアルテーブルデータを返します</summary>
        public RV3_ItemTable GetMaterialType(ePartsPostion _pos)
        {
            // Uses the enum's integer value as the row index, so the position must map to an
            // existing row. The row's MaterialType ID is then resolved through DataManager.
            return DataManager.GetRV3_ItemTable(MaterialType[(int)_pos]);
        }
        public int GetMaterialCost(ePartsPostion _pos)
        {
            return MaterialCost[(int)_pos];
        }
        public int GetCoinCost(ePartsPostion _pos)
        {
            return CoinCost[(int)_pos];
        }
        #endregion // public function

        #region protected function
        /// <summary>
        /// Loads the rows for _stepLv, sizes the cost arrays to them and zeroes the summed stats.
        /// It returns false and leaves everything unset when no rows are found.
        /// </summary>
        protected abstract bool Init(int _stepLv);
        /// <summary>
        /// Adds the stats of table row _index to the running totals. It is reached only through
        /// SetData.
        /// </summary>
        protected abstract void Join(int _index);

        /// <summary>
        /// ステップ情報を設定します
        /// </summary>
        /// <param name="_stepInfo">StepInfo</param>
        protected int SetData(int[] _stepInfo)
        {
            /*
             * _step に 1 が入っていたらUpgradeされている
             */
            Join(0);
            // Row 0 is joined before the loop, so its stats count even when nothing is unlocked.
            // Entry i of _stepInfo maps to table row i+1, and the last entry is not counted. With
            // {1,0,1,1}, rows 0, 1, 3 and 4 are joined and 2 is returned.
            int _stepCount = 0;
            for (int i = 0; i < _stepInfo.Length; i++)
            {
                //アンロック済みだったら
                if (_stepInfo[i] == 1)
                {
                    Join(i+1);
                    // Lastは除く
                    if (i < _stepInfo.Length-1)
                    {
                        _stepCount++;
                    }
                }
            }
            return _stepCount;
        }
        /// <summary>NextID のパーツが結合できるかどうか: JumpParts or Base</summary>
        protected ePartsPostion GetNextPos(int _nowPartsCount, int[] _step)
        {
            // The jump position needs both enough counted unlocks and the last entry set. For
            // example, with MaxStepCount 3, {1,1,1,1} gives JumpParts, while {1,1,1,0} also counts
            // 3 but stays Base. The last entry of _step is read whenever the count reaches
            // MaxStepCount, so _step must not be empty then.
            if (_nowPartsCount >= MaxStepCount && _step[_step.Length-1] == 1)
            {
                return ePartsPostion.JumpParts;
            }

            return ePartsPostion.Base;
        }
        #endregion // protected function
    }

    /// <summary>
    /// Operation track: sums speed, torque, steering, nitro and UI values, and takes OPPrefabID
    /// from row 0.
    /// </summary>
    public class CarOperationStep  : BaseStep
    {
        /// <summary>
        /// Rows for the current step ID. Row 0 is the base row; later rows are reached by unlock
        /// entry index plus one.
        /// </summary>
        private RV3_CarOperationStepTable[] table_;

        #region public function

        public CarOperationStep(int _stepLv, int[] _stepInfo, int _startStepLv)
        {
            // On failure the object keeps default values and null cost arrays, and no exception is
            // raised here.
            if (!Init(_stepLv)) return;

            // add shifts raw table Step values so the starting level becomes 1. If the start's
            // Base row has Step 5 and row 0 here has Step 7, add is 4 and Step is 3.
            int add = DataManager.GetRV3_CarOperationStepTable(_startStepLv, ePartsPostion.Base).Step - 1;

            Step    = table_[0].Step - add;

            // Copies the costs of every row, including row 0, so GetMaterialCost and GetCoinCost
            // can index by position.
            for (int i = 0; i < table_.Length; i++)
            {
                MaterialCost[i] = table_[i].MaterialCost;
                MaterialType[i] = table_[i].MaterialType;
                CoinCost[i]     = table_[i].CoinCost;
            }

            OPPrefabID = table_[0].OPPrefabID;

            // Row 0 is left out of the count, and so are jump rows and rows with no material.
            for (int i = 1; i < table_.Length; i++)
            {
                if (table_[i].PartsPosition != ePartsPostion.JumpParts
                &&  table_[i].MaterialType > 0)
                {
                    MaxStepCount++;
                }
            }
            // MaxStepCount must be counted before this point because GetNextPos compares against
            // it. SetData also fills the stat totals through Join.
            int stepCount = SetData(_stepInfo);
            
            if (GetNextPos(stepCount, _stepInfo) == ePartsPostion.Base)
            {
                NextID = table_[0].NextID;
            }
            else
            {
                NextID = table_[0].JumpID;
            }

            // A NextID of 0 marks the end of the track, so no lookup is made and NextStep is 0.
            if (NextID != 0)
            {
                // The next ID is looked up at its Base position and rebased with the same add, so
                // Step and NextStep share one scale.
                NextStep = DataManager.GetRV3_CarOperationStepTable(NextID, ePartsPostion.Base).Step - add;
            }
            else
            {
                NextStep = 0;
            }

        }

        #endregion // public function

        #region property

        /// <summary>
        /// Summed by Join from row 0 and each joined row, after Init resets it to 0.
        /// </summary>
        public float TopSpeed { get; private set; }
        public float FullTorqueOverAllWheel { get; private set; }
        public float LimitSpeed { get; private set; }
        public float StartBoosterTorque { get; private set; }
        public float StartBoosterTime { get; private set; }
        public float AngularDrag { get; private set; }
        public float MaximumSteerAngle { get; private set; }
        public float ReverseTorque { get; private set; }
        public float BrakeTorque { get; private set; }
        public float NitroCapacity { get; private set; }
        public float NitroAddSpeed { get; private set; }

        public float UITopSpeed     { get; private set; }
        public float UIAccelerator  { get; private set; }
        public float UIHandling     { get; private set; }
        public float UINitro        { get; private set; }
        public float TotalScore     { get; private set; }
        public int OPPrefabID       { get; private set; }
        #endregion // property

        #region private function

        /// <summary>
        /// Called first by the constructor. The zeroing matters because Join accumulates with +=.
        /// </summary>
        protected override bool Init(int _stepLv)
        {
            // ステップ値からテーブルを探す
            table_ = DataManager.GetRV3_CarOperationStepTable_ID(_stepLv);

            if (table_ == null || table_.Length == 0)
            {
                Debug.LogError("OperationStep null! : "+_stepLv);
                return false;
            }
            
            CoinCost      = new int[table_.Length];
            MaterialType  = new int[table_.Length];
            MaterialCost  = new int[table_.Length];

            TopSpeed               = 0.0f;
            FullTorqueOverAllWheel = 0.0f;
            LimitSpeed             = 0.0f;
            StartBoosterTorque     = 0.0f;
            StartBoosterTime       = 0.0f;
            AngularDrag            = 0.0f;
            MaximumSteerAngle      = 0.0f;
            ReverseTorque          = 0.0f;
            BrakeTorque            = 0.0f;
            NitroCapacity          = 0.0f;
            NitroAddSpeed          = 0.0f;
            UITopSpeed             = 0.0f;
            UIAccelerator          = 0.0f;
            UIHandling             = 0.0f;
            UINitro                = 0.0f;
            TotalScore             = 0.0f;
            OPPrefabID             = 0;

            return true;
        }
        /// <summary>
        /// _index comes from SetData as 0 or an unlock entry index plus one, so it must be a valid
        /// row of table_.
        /// </summary>
        protected override void Join(int _index)
        {
            RV3_CarOperationStepTable _table = table_[_index];

            TopSpeed               += _table.TopSpeed;
            FullTorqueOverAllWheel += _table.FullTorqueOverAllWheel;
            LimitSpeed             += _table.LimitSpeed;
            StartBoosterTorque     += _table.StartBoosterTorque;
            AngularDrag            += _table.AngularDrag;
            MaximumSteerAngle      += _table.MaximumSteerAngle;
            NitroCapacity          += _table.NitroCapacity;
            NitroAddSpeed          += _table.NitroAddSpeed;
            UITopSpeed             += _table.UITopSpeed;
            UIAccelerator          += _table.UIAccelerator;
            UIHandling             += _table.UIHandling;
            UINitro                += _table.UINitro;
            TotalScore             += _table.TotalScore;

        }
        #endregion // private function
    }

    /// <summary>
    /// Control track: follows the same construction sequence as CarOperationStep over control rows.
    /// It sums limit speed, drag, steering and UI values, and takes CONPrefabID from row 0.
    /// </summary>
    public class CarControlStep  : BaseStep
    {
        private RV3_CarControlStepTable[] table_;

        #region public function

        public CarControlStep(int _stepLv, int[] _stepInfo, int _startStepLv)
        {
            if(!Init(_stepLv)) return;

            // Same rebasing as the operation track, using the control table's Base row for
            // _startStepLv.
            int add = DataManager.GetRV3_CarControlStepTable(_startStepLv, ePartsPostion.Base).Step - 1;

            Step    = table_[0].Step - add;

            for (int i = 0; i < table_.Length; i++)
            {
                MaterialCost[i] = table_[i].MaterialCost;
                MaterialType[i] = table_[i].MaterialType;
                CoinCost[i]     = table_[i].CoinCost;
            }

            CONPrefabID = table_[0].CONPrefabID;
            
            for (int i = 1; i < table_.Length; i++)
            {
                if (table_[i].PartsPosition != ePartsPostion.JumpParts
                &&  table_[i].MaterialType > 0)
                {
                    MaxStepCount++;
                }
            }

            int stepCount = SetData(_stepInfo);

            // Uses JumpID only when GetNextPos reports JumpParts.
            if (GetNextPos(stepCount, _stepInfo) == ePartsPostion.Base)
            {
                NextID = table_[0].NextID;
            }
            else
            {
                NextID = table_[0].JumpID;
            }
            if (NextID != 0)
            {
                NextStep = DataManager.GetRV3_CarControlStepTable(NextID, ePartsPostion.Base).Step - add;
            }
            else
            {
                NextStep = 0;
            }
        }

        #endregion // public function

        #region property
        public float LimitSpeed         { get; private set; }
        public float AngularDrag        { get; private set; }
        public float MaximumSteerAngle  { get; private set; }
        public float UITopSpeed         { get; private set; }
        public float UIAccelerator      { get; private set; }
        public float UIHandling         { get; private set; }
        public float UINitro            { get; private set; }
        public float TotalScore         { get; private set; }
        public int CONPrefabID          { get; private set; }
        #endregion // property

        #region private function

        /// <summary>
        /// Loads the control rows, sizes the cost arrays and zeroes the totals before any Join
        /// runs.
        /// </summary>
        protected override bool Init(int _stepLv)
        {
            // ステップ値からテーブルを探す
            table_ = DataManager.GetRV3_CarControlStepTable_ID(_stepLv);

            if (table_ == null || table_.Length == 0)
            {
                Debug.LogError("ControlStep null! : " + _stepLv);
                return false;
            }

            CoinCost = new int[table_.Length];
            MaterialType = new int[table_.Length];
            MaterialCost = new int[table_.Length];

            LimitSpeed             = 0.0f;
            AngularDrag            = 0.0f;
            MaximumSteerAngle      = 0.0f;
            UITopSpeed             = 0.0f;
            UIAccelerator          = 0.0f;
            UIHandling             = 0.0f;
            UINitro                = 0.0f;
            TotalScore             = 0.0f;
            CONPrefabID = 0;

            return true;
        }
        /// <summary>
        /// Adds a control row's stats onto the totals that Init set to 0.
        /// </summary>
        protected override void Join(int _index)
        {
            
            RV3_CarControlStepTable _table = table_[_index];

            LimitSpeed             += _table.LimitSpeed;
            AngularDrag            += _table.AngularDrag;
            MaximumSteerAngle      += _table.MaximumSteerAngle;
            UIAccelerator          += _table.UIAccelerator;
            UIHandling             += _table.UIHandling;
            TotalScore             += _table.TotalScore;
        }
        #endregion // private function
    }

    /// <summary>
    /// Tire track: the same sequence over tire rows. It also sums drift and nitro values, and takes
    /// the TirePrefab name from row 0.
    /// </summary>
    public class CarTireStep : BaseStep
    {
        private RV3_CarTireStepTable[] table_;

        #region public function

        public CarTireStep(int _stepLv, int[] _stepInfo, int _startStepLv)
        {
            if(!Init(_stepLv)) return;

            int add = DataManager.GetRV3_CarTireStepTable(_startStepLv, ePartsPostion.Base).Step - 1;

            Step    = table_[0].Step - add;

            for (int i = 0; i < table_.Length; i++)
            {
                MaterialCost[i] = table_[i].MaterialCost;
                MaterialType[i] = table_[i].MaterialType;
                CoinCost[i]     = table_[i].CoinCost;
            }
            // The prefab name comes from row 0 only; joined rows do not change it.
            TirePrefab = table_[0].TirePrefab;

            for (int i = 1; i < table_.Length; i++)
            {
                if (table_[i].PartsPosition != ePartsPostion.JumpParts
                &&  table_[i].MaterialType > 0)
                {
                    MaxStepCount++;
                }
            }

            int stepCount = SetData(_stepInfo);
            
            if (GetNextPos(stepCount, _stepInfo) == ePartsPostion.Base)
            {
                NextID = table_[0].NextID;
            }
            else
            {
                NextID = table_[0].JumpID;
            }
            if (NextID != 0)
            {
                NextStep = DataManager.GetRV3_CarTireStepTable(NextID, ePartsPostion.Base).Step - add;
            }
            else
            {
                NextStep = 0;
            }
        }
        #endregion // public function

        #region property
        public float LimitSpeed             { get; private set; }
        public float AngularDrag            { get; private set; }
        public float MaximumSteerAngle      { get; private set; }
        public float DriftBreakTouque       { get; private set; }
        public float DriftHoldTime          { get; private set; }
        public float DriftSteerAngle        { get; private set; }
        public float DriftMaxAngularVelocity{ get; private set; }
        public float NitroCapacity          { get; private set; }
        public float NitroAddSpeed          { get; private set; }
        public float UITopSpeed             { get; private set; }
        public float UIAccelerator          { get; private set; }
        public float UIHandling             { get; private set; }
        public float UINitro                { get; private set; }
        public float TotalScore             { get; private set; }
        public string TirePrefab             { get; private set; }
        #endregion // property

        #region private function
        /// <summary>
        /// Loads tire rows and resets the totals, including TirePrefab as an empty string, before
        /// the constructor fills them.
        /// </summary>
        protected override bool Init(int _stepLv)
        {
            // ステップ値からテーブルを探す
            table_ = DataManager.GetRV3_CarTireStepTable_ID(_stepLv);

            // A missing table is reported with Debug.Log here, not Debug.LogError as in the other
            // two Init methods.
            if (table_ == null || table_.Length == 0)
            {
                Debug.Log("TireStep null! : " + _stepLv);
                return false;
            }
            CoinCost = new int[table_.Length];
            MaterialType = new int[table_.Length];
            MaterialCost = new int[table_.Length];

            LimitSpeed             = 0.0f;
            AngularDrag            = 0.0f;
            MaximumSteerAngle      = 0.0f;
            DriftBreakTouque       = 0.0f;
            DriftHoldTime          = 0.0f;
            DriftSteerAngle        = 0.0f;
            DriftMaxAngularVelocity= 0.0f;
            NitroCapacity          = 0.0f;
            NitroAddSpeed          = 0.0f;
            UITopSpeed             = 0.0f;
            UIAccelerator          = 0.0f;
            UIHandling             = 0.0f;
            UINitro                = 0.0f;
            TotalScore             = 0.0f;
            TirePrefab             = string.Empty;

            return true;
        }
        /// <summary>
        /// Adds the tire row's drift, handling and nitro values into the totals.
        /// </summary>
        protected override void Join(int _index)
        {
            RV3_CarTireStepTable _table = table_[_index];

            LimitSpeed             += _table.LimitSpeed;
            AngularDrag            += _table.AngularDrag;
            MaximumSteerAngle      += _table.MaximumSteerAngle;
            DriftBreakTouque       += _table.DriftBreakTouque;
            DriftHoldTime          += _table.DriftHoldTime;
            DriftSteerAngle        += _table.DriftSteerAngle;
            DriftMaxAngularVelocity+= _table.DriftMaxAngularVelocity;
            NitroCapacity          += _table.NitroCapacity;
            NitroAddSpeed          += _table.NitroAddSpeed;
            UIAccelerator          += _table.UIAccelerator;
            UIHandling             += _table.UIHandling;
            UINitro                += _table.UINitro;
            TotalScore             += _table.TotalScore;

        }
        #endregion // private function
    }
}
