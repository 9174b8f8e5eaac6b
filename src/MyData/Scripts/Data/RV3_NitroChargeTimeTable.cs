/*
 * Holds one row of nitro charge time ratios: an ID key, a Desc string, and integer jump and drift
 * ratios, filled from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_NitroChargeTimeTable : ASingleKeyData 
  {
	  public RV3_NitroChargeTimeTable() 
	  {
	  }
	  public RV3_NitroChargeTimeTable(int ID,  string Desc,  int NitroChargeJumpTimeRatio,  int NitroChargeDriftTimeRatio) 
	  {
		  this.ID = ID;
		  this.Desc = Desc;
		  this.NitroChargeJumpTimeRatio = NitroChargeJumpTimeRatio;
		  this.NitroChargeDriftTimeRatio = NitroChargeDriftTimeRatio;
	  }
	  public  int ID { get; private set; }
	  public  string Desc { get; private set; }
	  public  int NitroChargeJumpTimeRatio { get; private set; }
	  public  int NitroChargeDriftTimeRatio { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Desc = _query.GetString("Desc");
		  // Unlike the speed table there is no near miss column here, only jump and drift, each
		  // read as an integer.
		  NitroChargeJumpTimeRatio = _query.GetInteger("NitroChargeJumpTimeRatio");
		  NitroChargeDriftTimeRatio = _query.GetInteger("NitroChargeDriftTimeRatio");
	  }

	  /// <summary>
	  /// Gives an empty row whose ratios stay 0 until OnSetData runs.
	  /// </summary>
	  public static AData GetInstance()
	  {
		  return new RV3_NitroChargeTimeTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
