/*
 * Holds one attendance reward row keyed by an integer ID. It is filled either through the full
 * constructor or from a query row via OnSetData, after GetInstance has supplied an empty object,
 * and GetKey1Type reports the key's type.
 */
using System;

namespace MyData.Data
{
    public class RV3_AttendanceTable : ASingleKeyData
    {
        public RV3_AttendanceTable() { }

        public RV3_AttendanceTable
        (
            int ID, 
            eAttendanceRewardType RewardType, 
            int RewardIndex, 
            float RewardValue, 
            string RewardIcon, 
            int VIPDoubleLevel
        )
        {
            this.ID = ID;
            this.RewardType = RewardType;
            this.RewardIndex = RewardIndex;
            this.RewardValue = RewardValue;
            this.RewardIcon = RewardIcon;
            this.VIPDoubleLevel = VIPDoubleLevel;
        }

        public int ID { get; private set; }
        public eAttendanceRewardType RewardType { get; private set; }
        public int RewardIndex { get; private set; }
        public float RewardValue { get; private set; }
        public string RewardIcon { get; private set; }
        public int VIPDoubleLevel { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            // Each column is read by its exact name, so renaming a table column means changing the
            // string here too; integers cast to eAttendanceRewardType are not checked against the
            // enum's defined members.
            ID = _query.GetInteger("ID");
            RewardType = (eAttendanceRewardType)_query.GetInteger("RewardType");
            RewardIndex = _query.GetInteger("RewardIndex");
            RewardValue = (float)_query.GetDouble("RewardValue");
            RewardIcon = _query.GetString("RewardIcon");
            VIPDoubleLevel = _query.GetInteger("VIPDoubleLevel");
        }

        public static AData GetInstance()
        {
            return new RV3_AttendanceTable();
        }

        public override Type GetKey1Type()
        {
            // ID is an int, so this returns typeof(int) whatever the stored value, even before
            // OnSetData has run.
            return ID.GetType();
        }
    }
}
