/*
 * Holds one row of a SQLite table: an integer ID key, a description, a CoolTime value and eighteen
 * float rates for AI item use. Firework, Waterbomb and PowerRocket each have separate rates for
 * user, AI and non-target cases, and the other eight items have a single rate each. OnSetData
 * fills every float by reading a double column and narrowing it to float.
 */
using System;
using UnityEngine;
/////////////////////////////////////////////////////
/// Descriptionw : AICar의 아이템 사용 설정
/////////////////////////////////////////////////////

namespace MyData.Data
{
    public class RV3_AIItemUseProbTable : ASingleKeyData
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RV3_AIItemUseProbTable(){}

        /// <summary>
        /// 파라메터 생성자
        /// </summary>
        public RV3_AIItemUseProbTable(int ID, string Desc, float CoolTime, float FireworkUserTargetRate, float FireworkAITargetRate, float FireworkNonTargetRate, float WaterbombUserTargetRate, float WaterbombAITargetRate, float WaterbombNonTargetRate, float StarRate, float PowerRocketUserTargetRate, float PowerRocketAITargetRate, float PowerRocketNonTargetRate, float ShockwaveRate, float ElectropulseRate, float IceBulletRate, float MagneticBombRate, float ButterRate, float ShieldRate, float SuperBoosterRate, float NitroRate)
        {
            // Arguments are copied in the same order as the columns are read in OnSetData.
            this.ID = ID;
            this.Desc = Desc;
            this.CoolTime = CoolTime;
            this.FireworkUserTargetRate = FireworkUserTargetRate;
            this.FireworkAITargetRate = FireworkAITargetRate;
            this.FireworkNonTargetRate = FireworkNonTargetRate;
            this.WaterbombUserTargetRate = WaterbombUserTargetRate;
            this.WaterbombAITargetRate = WaterbombAITargetRate;
            this.WaterbombNonTargetRate = WaterbombNonTargetRate;
            this.StarRate = StarRate;
            this.PowerRocketUserTargetRate = PowerRocketUserTargetRate;
            this.PowerRocketAITargetRate = PowerRocketAITargetRate;
            this.PowerRocketNonTargetRate = PowerRocketNonTargetRate;
            this.ShockwaveRate = ShockwaveRate;
            this.ElectropulseRate = ElectropulseRate;
            this.IceBulletRate = IceBulletRate;
            this.MagneticBombRate = MagneticBombRate;
            this.ButterRate = ButterRate;
            this.ShieldRate = ShieldRate;
            this.SuperBoosterRate = SuperBoosterRate;
            this.NitroRate = NitroRate;
        }

        /// <summary>
        /// Single key of the row; GetKey1Type reports its type.
        /// </summary>
        public int ID { get; private set; }
        public string Desc { get; private set; }
        public float CoolTime { get; private set; }
        /// <summary>
        /// Firework, Waterbomb and PowerRocket each have three rates, split by user target, AI
        /// target and no target. Nothing in this class requires a trio to add up to any total or to
        /// stay within 0 to 1.
        /// </summary>
        public float FireworkUserTargetRate { get; private set; }
        public float FireworkAITargetRate { get; private set; }
        public float FireworkNonTargetRate { get; private set; }
        public float WaterbombUserTargetRate { get; private set; }
        public float WaterbombAITargetRate { get; private set; }
        public float WaterbombNonTargetRate { get; private set; }
        public float StarRate { get; private set; }
        public float PowerRocketUserTargetRate { get; private set; }
        public float PowerRocketAITargetRate { get; private set; }
        public float PowerRocketNonTargetRate { get; private set; }
        /// <summary>
        /// The single-rate items start here; ShockwaveRate through NitroRate make eight.
        /// </summary>
        public float ShockwaveRate { get; private set; }
        public float ElectropulseRate { get; private set; }
        public float IceBulletRate { get; private set; }
        public float MagneticBombRate { get; private set; }
        public float ButterRate { get; private set; }
        public float ShieldRate { get; private set; }
        public float SuperBoosterRate { get; private set; }
        public float NitroRate { get; private set; }
        /// <summary>
        /// Reads all 21 columns by name. Each column has the same name as its property, so renaming
        /// one means changing both sides.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID   = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            // Every float, CoolTime included, is read as a double and cast to float, so values
            // beyond about seven significant digits are rounded.
            CoolTime = (float) _query.GetDouble("CoolTime");
            FireworkUserTargetRate = (float) _query.GetDouble("FireworkUserTargetRate");
            FireworkAITargetRate = (float) _query.GetDouble("FireworkAITargetRate");
            FireworkNonTargetRate = (float) _query.GetDouble("FireworkNonTargetRate");
            WaterbombUserTargetRate = (float) _query.GetDouble("WaterbombUserTargetRate");
            WaterbombAITargetRate = (float) _query.GetDouble("WaterbombAITargetRate");
            WaterbombNonTargetRate = (float) _query.GetDouble("WaterbombNonTargetRate");
            StarRate = (float) _query.GetDouble("StarRate");
            PowerRocketUserTargetRate = (float) _query.GetDouble("PowerRocketUserTargetRate");
            PowerRocketAITargetRate = (float) _query.GetDouble("PowerRocketAITargetRate");
            PowerRocketNonTargetRate = (float) _query.GetDouble("PowerRocketNonTargetRate");
            ShockwaveRate = (float) _query.GetDouble("ShockwaveRate");
            ElectropulseRate = (float) _query.GetDouble("ElectropulseRate");
            IceBulletRate = (float) _query.GetDouble("IceBulletRate");
            MagneticBombRate = (float) _query.GetDouble("MagneticBombRate");
            ButterRate = (float) _query.GetDouble("ButterRate");
            ShieldRate = (float) _query.GetDouble("ShieldRate");
            SuperBoosterRate = (float) _query.GetDouble("SuperBoosterRate");
            NitroRate = (float) _query.GetDouble("NitroRate");
        }
        /// <summary>
        /// Returns a row whose rates and CoolTime are all 0 and whose Desc is null. Since the
        /// setters are private, only OnSetData can fill it afterwards.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_AIItemUseProbTable();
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
