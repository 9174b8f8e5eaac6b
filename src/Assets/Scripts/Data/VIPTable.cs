using System;
using System.Text;
using UnityEngine;
using MyData;

namespace MyData.Data
{
	/// <summary>
	/// One row of the VIP table, keyed by VIPLevel rather than by an ID column.
	/// </summary>
	public class RV3_VIPTable : ASingleKeyData 
	{
		public RV3_VIPTable() {}
		/// <summary>
		/// Sixteen positional arguments, mostly int. Swapping two still compiles, so match this
		/// order exactly.
		/// </summary>
		public RV3_VIPTable(int VIPLevel, string Desc, eVipType VIPType, int VIPStar, int VIPNextExp, int VIPTotalExp, int BatteryMax, int VIPLimitRetryCount, int VIPLimitRechargeCount, int VIPAutoUse, int VIPAddTicket, int VIPAddToken, float PremiumDrawingOff, int VIPDrawingOpen, int VIPGuideTitle, int VIPGuideDesc) {
			this.VIPLevel = VIPLevel;
			this.Desc = Desc;
			this.VIPType = VIPType;
			this.VIPStar = VIPStar;
			this.VIPNextExp = VIPNextExp;
			this.VIPTotalExp = VIPTotalExp;
			this.BatteryMax = BatteryMax;
			this.VIPLimitRetryCount = VIPLimitRetryCount;
			this.VIPLimitRechargeCount = VIPLimitRechargeCount;
			this.VIPAutoUse = VIPAutoUse;
			this.VIPAddTicket = VIPAddTicket;
			this.VIPAddToken = VIPAddToken;
			this.PremiumDrawingOff = PremiumDrawingOff;
			this.VIPDrawingOpen = VIPDrawingOpen;
			this.VIPGuideTitle = VIPGuideTitle;
			this.VIPGuideDesc = VIPGuideDesc;
		}
		
		/// <summary>
		/// VIPLevel
        /// </summary>
		public int VIPLevel
		{
			get;
			private set;
		}

		/// <summary>
		/// 설명
        /// </summary>
		public string Desc
		{
			get;
			private set;
		}

		/// <summary>
		/// Party 활성화
        /// </summary>
		public eVipType VIPType
		{
			get;
			private set;
		}

		/// <summary>
		/// VIP TAB Star 수
        /// </summary>
		public int VIPStar
		{
			get;
			private set;
		}

		/// <summary>
		/// 다음 VIP 레벨로 가기 위한 필요 Exp
        /// </summary>
		public int VIPNextExp
		{
			get;
			private set;
		}

		/// <summary>
		/// 누적 VIP Exp
        /// </summary>
		public int VIPTotalExp
		{
			get;
			private set;
		}

		/// <summary>
		/// 베터리 최대 사이즈
        /// </summary>
		public int BatteryMax
		{
			get;
			private set;
		}

		/// <summary>
		/// VIP 상자열쇠 횟수
        /// </summary>
		public int VIPLimitRetryCount
		{
			get;
			private set;
		}

		/// <summary>
		/// 티켓 구매 횟수
        /// </summary>
		public int VIPLimitRechargeCount
		{
			get;
			private set;
		}

		/// <summary>
		/// 베터리 자동 충전
        /// </summary>
		public int VIPAutoUse
		{
			get;
			private set;
		}

		/// <summary>
		/// 도움내기 티켓 획득시 수량 추가 개수
        /// </summary>
		public int VIPAddTicket
		{
			get;
			private set;
		}

		/// <summary>
		/// 도움내기 토큰 획득시 수량 추가 개수
        /// </summary>
		public int VIPAddToken
		{
			get;
			private set;
		}

		/// <summary>
		/// 마일리지 도움내기 구매비용 할인 비율
        /// </summary>
		public float PremiumDrawingOff
		{
			get;
			private set;
		}

		/// <summary>
		/// 신규 기어 조각 상자 오픈
        /// </summary>
		public int VIPDrawingOpen
		{
			get;
			private set;
		}

		/// <summary>
		/// VIP 미 오픈 시 팝업 제목
        /// </summary>
		public int VIPGuideTitle
		{
			get;
			private set;
		}

		/// <summary>
		/// VIP 미 오픈 시 팝업 설명
        /// </summary>
		public int VIPGuideDesc
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Column names must match the table exactly. VIPType is cast from an integer without a
		/// range check, so an undefined number yields an enum value with no name.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			this.VIPLevel = _query.GetInteger("VIPLevel");
			this.Desc = _query.GetString("Desc");
			this.VIPType = (eVipType) _query.GetInteger("VIPType");
			this.VIPStar = _query.GetInteger("VIPStar");
			this.VIPNextExp = _query.GetInteger("VIPNextExp");
			this.VIPTotalExp = _query.GetInteger("VIPTotalExp");
			this.BatteryMax = _query.GetInteger("BatteryMax");
			this.VIPLimitRetryCount = _query.GetInteger("VIPLimitRetryCount");
			this.VIPLimitRechargeCount = _query.GetInteger("VIPLimitRechargeCount");
			this.VIPAutoUse = _query.GetInteger("VIPAutoUse");
			this.VIPAddTicket = _query.GetInteger("VIPAddTicket");
			this.VIPAddToken = _query.GetInteger("VIPAddToken");
			// The column is read as double and narrowed to float, matching the REAL-to-float
			// mapping in Common. Digits beyond float precision, about seven significant ones, are
			// dropped.
			this.PremiumDrawingOff = (float) _query.GetDouble("PremiumDrawingOff");
			this.VIPDrawingOpen = _query.GetInteger("VIPDrawingOpen");
			this.VIPGuideTitle = _query.GetInteger("VIPGuideTitle");
			this.VIPGuideDesc = _query.GetInteger("VIPGuideDesc");
		}
		
		/// <summary>
		/// Returns a blank record for SetData to fill.
		/// </summary>
		public static	AData	GetInstance()
		{
			return new RV3_VIPTable();
		}
		
		/// <summary>
		/// Reports int, the declared type of VIPLevel, whatever its value.
		/// </summary>
		public override Type GetKey1Type()
		{
			return this.VIPLevel.GetType();
		}
	}
}
