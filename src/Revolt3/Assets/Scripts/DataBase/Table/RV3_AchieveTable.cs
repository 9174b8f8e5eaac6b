/*
 * Holds one row of a SQLite table: an integer ID key, a description, an achievement type enum, a
 * string AchieveID and four integers for count, level, experience and name. OnSetData reads each
 * column by name and casts the type column from an integer.
 */
using System;
using UnityEngine;
/////////////////////////////////////////////////////
/// Descriptionw : 업적 테이블
/////////////////////////////////////////////////////

namespace MyData.Data
{
    public class RV3_AchieveTable : ASingleKeyData
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RV3_AchieveTable(){}

        /// <summary>
        /// 파라메터 생성자
        /// </summary>
        public RV3_AchieveTable(int ID, string Desc, eAchieveType AchieveType, string AchieveID, int AchieveCount, int AchieveLevel, int AchieveExp, int AchieveName)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.AchieveType = AchieveType;
            this.AchieveID = AchieveID;
            this.AchieveCount = AchieveCount;
            this.AchieveLevel = AchieveLevel;
            this.AchieveExp = AchieveExp;
            this.AchieveName = AchieveName;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public eAchieveType AchieveType { get; private set; }
        /// <summary>
        /// Unlike the integer ID key, AchieveID is a string, so it is read with GetString.
        /// </summary>
        public string AchieveID { get; private set; }
        public int AchieveCount { get; private set; }
        public int AchieveLevel { get; private set; }
        public int AchieveExp { get; private set; }
        /// <summary>
        /// AchieveName is an integer, not text, and is read with GetInteger.
        /// </summary>
        public int AchieveName { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID   = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            AchieveType = (eAchieveType)_query.GetInteger("AchieveType");
            AchieveID = _query.GetString("AchieveID");
            AchieveCount = _query.GetInteger("AchieveCount");
            AchieveLevel = _query.GetInteger("AchieveLevel");
            AchieveExp = _query.GetInteger("AchieveExp");
            AchieveName = _query.GetInteger("AchieveName");
        }
        /// <summary>
        /// Returns a row with its numeric fields at 0 and its strings null.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_AchieveTable();
        }
        /// <summary>
        /// Always System.Int32, because ID is an int, whatever AchieveID holds.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
