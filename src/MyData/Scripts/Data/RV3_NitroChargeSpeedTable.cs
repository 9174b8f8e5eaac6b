/*
 * Holds one row of nitro charge speed ratios: an ID key, a Desc string, and integer ratios for
 * jump, drift and near miss, read from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_NitroChargeSpeedTable : ASingleKeyData 
  {
	  public RV3_NitroChargeSpeedTable() 
	  {
	  }
	  /// <summary>
	  /// Takes the values in the order OnSetData reads them: jump, drift, near miss.
	  /// </summary>
	  public RV3_NitroChargeSpeedTable(int ID,  string Desc,  int NitroChargeJumpSpeedRatio,  int NitroChargeDriftSpeedRatio,  int NitroChargeNearMissSpeedRatio) 
	  {
		  this.ID = ID;
		  this.Desc = Desc;
		  this.NitroChargeJumpSpeedRatio = NitroChargeJumpSpeedRatio;
		  this.NitroChargeDriftSpeedRatio = NitroChargeDriftSpeedRatio;
		  this.NitroChargeNearMissSpeedRatio = NitroChargeNearMissSpeedRatio;
	  }
	  public  int ID { get; private set; }
	  public  string Desc { get; private set; }
	  public  int NitroChargeJumpSpeedRatio { get; private set; }
	  public  int NitroChargeDriftSpeedRatio { get; private set; }
	  public  int NitroChargeNearMissSpeedRatio { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Desc = _query.GetString("Desc");
		  // The ratios are whole numbers read with GetInteger; this class does no scaling on them.
		  NitroChargeJumpSpeedRatio = _query.GetInteger("NitroChargeJumpSpeedRatio");
		  NitroChargeDriftSpeedRatio = _query.GetInteger("NitroChargeDriftSpeedRatio");
		  NitroChargeNearMissSpeedRatio = _query.GetInteger("NitroChargeNearMissSpeedRatio");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_NitroChargeSpeedTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // ID is an int, so the reported key type is System.Int32.
		  return ID.GetType();
	  }
  }
}
