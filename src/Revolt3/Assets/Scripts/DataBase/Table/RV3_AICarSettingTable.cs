/*
 * Holds one row of a SQLite table: an integer ID key, a description, a nation enum, an integer
 * name value, two integer use rates, three item group levels and five float tuning values.
 * OnSetData reads each column by name. It casts the nation column from an integer to eNationType
 * and narrows the five float columns from double to float.
 */
using System;
using UnityEngine;
/////////////////////////////////////////////////////
/// Descriptionw : AICar의 기본 정보
/////////////////////////////////////////////////////

namespace MyData.Data
{
    public class RV3_AICarSettingTable : ASingleKeyData
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RV3_AICarSettingTable(){}

        /// <summary>
        /// 파라메터 생성자
        /// </summary>
        public RV3_AICarSettingTable(int ID, string Desc, eNationType AINation, int AIName, int AICarDriftUseRate, int AICarNitroUseRate, int AICarItem1GroupLevel, int AICarItem2GroupLevel, int AICarItem3GroupLevel, float AICarFrontCrashArea, float AICarCrashAvoidDistance, float AICarCrashAvoidSpeedRate, float AICarWrongWayFlipTime, float AICarCrashStopFlipTime)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.AINation = AINation;
            this.AIName = AIName;
            this.AICarDriftUseRate = AICarDriftUseRate;
            this.AICarNitroUseRate = AICarNitroUseRate;
            this.AICarItem1GroupLevel = AICarItem1GroupLevel;
            this.AICarItem2GroupLevel = AICarItem2GroupLevel;
            this.AICarItem3GroupLevel = AICarItem3GroupLevel;
            this.AICarFrontCrashArea = AICarFrontCrashArea;
            this.AICarCrashAvoidDistance = AICarCrashAvoidDistance;
            this.AICarCrashAvoidSpeedRate = AICarCrashAvoidSpeedRate;
            this.AICarWrongWayFlipTime = AICarWrongWayFlipTime;
            this.AICarCrashStopFlipTime = AICarCrashStopFlipTime;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public eNationType AINation { get; private set; }
        public int AIName { get; private set; }
        /// <summary>
        /// Stored as plain integers; no range such as 0 to 100 is enforced here.
        /// </summary>
        public int AICarDriftUseRate { get; private set; }
        public int AICarNitroUseRate { get; private set; }
        public int AICarItem1GroupLevel { get; private set; }
        public int AICarItem2GroupLevel { get; private set; }
        public int AICarItem3GroupLevel { get; private set; }
        /// <summary>
        /// These five values are read as doubles and narrowed to float, so a table value like
        /// 0.1234567891 keeps only about seven significant digits.
        /// </summary>
        public float AICarFrontCrashArea { get; private set; }
        public float AICarCrashAvoidDistance { get; private set; }
        public float AICarCrashAvoidSpeedRate { get; private set; }
        public float AICarWrongWayFlipTime { get; private set; }
        public float AICarCrashStopFlipTime { get; private set; }
        /// <summary>
        /// Column names must match the strings below exactly. Each value keeps the type of its
        /// property: integers come from GetInteger, and floats come from GetDouble followed by a
        /// cast.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID   = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // An integer with no eNationType member stays as that raw value after the cast.
            AINation = (eNationType)_query.GetInteger("AINation");
            AIName = _query.GetInteger("AIName");
            AICarDriftUseRate = _query.GetInteger("AICarDriftUseRate");
            AICarNitroUseRate = _query.GetInteger("AICarNitroUseRate");
            AICarItem1GroupLevel = _query.GetInteger("AICarItem1GroupLevel");
            AICarItem2GroupLevel = _query.GetInteger("AICarItem2GroupLevel");
            AICarItem3GroupLevel = _query.GetInteger("AICarItem3GroupLevel");
            AICarFrontCrashArea = (float) _query.GetDouble("AICarFrontCrashArea");
            AICarCrashAvoidDistance = (float) _query.GetDouble("AICarCrashAvoidDistance");
            AICarCrashAvoidSpeedRate = (float) _query.GetDouble("AICarCrashAvoidSpeedRate");
            AICarWrongWayFlipTime = (float) _query.GetDouble("AICarWrongWayFlipTime");
            AICarCrashStopFlipTime = (float) _query.GetDouble("AICarCrashStopFlipTime");
        }
        /// <summary>
        /// Returns a row with defaults: ID, rates and levels 0, Desc null and all floats 0.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_AICarSettingTable();
        }
        /// <summary>
        /// Always System.Int32, because ID is an int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
