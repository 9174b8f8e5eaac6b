/*
 * Describes one booster row keyed by an integer ID, with a speed rate, duration and
 * DecelationTime, loaded either through the full constructor or from a query row via OnSetData
 * after GetInstance creates an empty object.
 */
using System;

namespace MyData.Data
{
    public class RV3_BoosterTable : ASingleKeyData
    {
        /// <summary>
        /// Leaves ID and the floats at 0, Desc null and BoosterType at its zero value until
        /// OnSetData fills them.
        /// </summary>
        public RV3_BoosterTable() { }

        public RV3_BoosterTable
        (
            int ID,
            string Desc,
            eBoosterType BoosterType,
            float SpeedRate,
            float Duration,
            float DecelationTime
        )
        {
            this.ID = ID;
            this.Desc = Desc;
            this.BoosterType = BoosterType;
            this.SpeedRate = SpeedRate;
            this.Duration = Duration;
            this.DecelationTime = DecelationTime;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public eBoosterType BoosterType { get; private set; }
        public float SpeedRate { get; private set; }
        public float Duration { get; private set; }
        public float DecelationTime { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            BoosterType = (eBoosterType)_query.GetInteger("BoosterType");
            // The column is read as double and narrowed to float, so a stored 1.05 becomes the
            // nearest float, about 1.0499999523.
            SpeedRate = (float)_query.GetDouble("SpeedRate");
            Duration = (float)_query.GetDouble("Duration");
            DecelationTime = (float)_query.GetDouble("DecelationTime");
        }

        public static AData GetInstance()
        {
            return new RV3_BoosterTable();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
