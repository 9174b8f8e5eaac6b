/*
 * Holds one row of a SQLite table: an integer ID key, an AICarCount value and nine numbered slots.
 * Each slot is three integers for a parts joint, a car setting and an item setting. Rows come
 * either from the parameter constructor or from OnSetData, which reads all 29 columns by name as
 * integers. Nothing in this class ties AICarCount to how many of the nine slots carry values, so
 * that link is not checked here.
 */
using System;
using UnityEngine;
/////////////////////////////////////////////////////
/// Descriptionw : AICar의 몸당 복수의 아이템 사용 설정
/////////////////////////////////////////////////////

namespace MyData.Data
{
    public class RV3_AICarGroupTable : ASingleKeyData
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RV3_AICarGroupTable(){}

        /// <summary>
        /// 파라메터 생성자
        /// </summary>
        public RV3_AICarGroupTable(int ID, int AICarCount, int AICarPartsJoint1, int AICarSetting1, int AIItemSetting1, int AICarPartsJoint2, int AICarSetting2, int AIItemSetting2, int AICarPartsJoint3, int AICarSetting3, int AIItemSetting3, int AICarPartsJoint4, int AICarSetting4, int AIItemSetting4, int AICarPartsJoint5, int AICarSetting5, int AIItemSetting5, int AICarPartsJoint6, int AICarSetting6, int AIItemSetting6, int AICarPartsJoint7, int AICarSetting7, int AIItemSetting7, int AICarPartsJoint8, int AICarSetting8, int AIItemSetting8, int AICarPartsJoint9, int AICarSetting9, int AIItemSetting9)
        {
            // Parameters are copied in slot order, three per slot. Adding or removing a slot means
            // changing the parameter list, this block, the properties and OnSetData together.
            this.ID = ID;
            this.AICarCount = AICarCount;
            this.AICarPartsJoint1 = AICarPartsJoint1;
            this.AICarSetting1 = AICarSetting1;
            this.AIItemSetting1 = AIItemSetting1;
            this.AICarPartsJoint2 = AICarPartsJoint2;
            this.AICarSetting2 = AICarSetting2;
            this.AIItemSetting2 = AIItemSetting2;
            this.AICarPartsJoint3 = AICarPartsJoint3;
            this.AICarSetting3 = AICarSetting3;
            this.AIItemSetting3 = AIItemSetting3;
            this.AICarPartsJoint4 = AICarPartsJoint4;
            this.AICarSetting4 = AICarSetting4;
            this.AIItemSetting4 = AIItemSetting4;
            this.AICarPartsJoint5 = AICarPartsJoint5;
            this.AICarSetting5 = AICarSetting5;
            this.AIItemSetting5 = AIItemSetting5;
            this.AICarPartsJoint6 = AICarPartsJoint6;
            this.AICarSetting6 = AICarSetting6;
            this.AIItemSetting6 = AIItemSetting6;
            this.AICarPartsJoint7 = AICarPartsJoint7;
            this.AICarSetting7 = AICarSetting7;
            this.AIItemSetting7 = AIItemSetting7;
            this.AICarPartsJoint8 = AICarPartsJoint8;
            this.AICarSetting8 = AICarSetting8;
            this.AIItemSetting8 = AIItemSetting8;
            this.AICarPartsJoint9 = AICarPartsJoint9;
            this.AICarSetting9 = AICarSetting9;
            this.AIItemSetting9 = AIItemSetting9;
        }

        /// <summary>
        /// Single key of the row; GetKey1Type reports its type.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Read as a plain integer; nothing here keeps it within one to nine.
        /// </summary>
        public int AICarCount { get; private set; }
        /// <summary>
        /// Slot 1 of 9; every slot is the same trio of joint, car setting and item setting values,
        /// numbered 1 to 9.
        /// </summary>
        public int AICarPartsJoint1 { get; private set; }
        public int AICarSetting1 { get; private set; }
        public int AIItemSetting1 { get; private set; }
        public int AICarPartsJoint2 { get; private set; }
        public int AICarSetting2 { get; private set; }
        public int AIItemSetting2 { get; private set; }
        public int AICarPartsJoint3 { get; private set; }
        public int AICarSetting3 { get; private set; }
        public int AIItemSetting3 { get; private set; }
        public int AICarPartsJoint4 { get; private set; }
        public int AICarSetting4 { get; private set; }
        public int AIItemSetting4 { get; private set; }
        public int AICarPartsJoint5 { get; private set; }
        public int AICarSetting5 { get; private set; }
        public int AIItemSetting5 { get; private set; }
        public int AICarPartsJoint6 { get; private set; }
        public int AICarSetting6 { get; private set; }
        public int AIItemSetting6 { get; private set; }
        public int AICarPartsJoint7 { get; private set; }
        public int AICarSetting7 { get; private set; }
        public int AIItemSetting7 { get; private set; }
        public int AICarPartsJoint8 { get; private set; }
        public int AICarSetting8 { get; private set; }
        public int AIItemSetting8 { get; private set; }
        public int AICarPartsJoint9 { get; private set; }
        public int AICarSetting9 { get; private set; }
        public int AIItemSetting9 { get; private set; }
        /// <summary>
        /// Fills every property from the current query row by column name, so the SQLite column
        /// names must match the strings below exactly; all 29 columns are read as integers.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID   = _query.GetInteger("ID");
            AICarCount = _query.GetInteger("AICarCount");
            // Each slot's three columns are read together, and each name is a base name followed
            // by the slot number.
            AICarPartsJoint1 = _query.GetInteger("AICarPartsJoint1");
            AICarSetting1 = _query.GetInteger("AICarSetting1");
            AIItemSetting1 = _query.GetInteger("AIItemSetting1");
            AICarPartsJoint2 = _query.GetInteger("AICarPartsJoint2");
            AICarSetting2 = _query.GetInteger("AICarSetting2");
            AIItemSetting2 = _query.GetInteger("AIItemSetting2");
            AICarPartsJoint3 = _query.GetInteger("AICarPartsJoint3");
            AICarSetting3 = _query.GetInteger("AICarSetting3");
            AIItemSetting3 = _query.GetInteger("AIItemSetting3");
            AICarPartsJoint4 = _query.GetInteger("AICarPartsJoint4");
            AICarSetting4 = _query.GetInteger("AICarSetting4");
            AIItemSetting4 = _query.GetInteger("AIItemSetting4");
            AICarPartsJoint5 = _query.GetInteger("AICarPartsJoint5");
            AICarSetting5 = _query.GetInteger("AICarSetting5");
            AIItemSetting5 = _query.GetInteger("AIItemSetting5");
            AICarPartsJoint6 = _query.GetInteger("AICarPartsJoint6");
            AICarSetting6 = _query.GetInteger("AICarSetting6");
            AIItemSetting6 = _query.GetInteger("AIItemSetting6");
            AICarPartsJoint7 = _query.GetInteger("AICarPartsJoint7");
            AICarSetting7 = _query.GetInteger("AICarSetting7");
            AIItemSetting7 = _query.GetInteger("AIItemSetting7");
            AICarPartsJoint8 = _query.GetInteger("AICarPartsJoint8");
            AICarSetting8 = _query.GetInteger("AICarSetting8");
            AIItemSetting8 = _query.GetInteger("AIItemSetting8");
            // Slot 9 is the last; every slot is read whatever value AICarCount holds.
            AICarPartsJoint9 = _query.GetInteger("AICarPartsJoint9");
            AICarSetting9 = _query.GetInteger("AICarSetting9");
            AIItemSetting9 = _query.GetInteger("AIItemSetting9");
        }
        /// <summary>
        /// Static factory returning a row with all properties at zero. Since the setters are
        /// private, only OnSetData can fill it afterwards.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_AICarGroupTable();
        }
        /// <summary>
        /// Always System.Int32, since ID is an int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
