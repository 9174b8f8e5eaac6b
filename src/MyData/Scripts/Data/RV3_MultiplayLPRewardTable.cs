/*
 * Holds one LP reward row: an ID key, a float LPValue, a reward type enum, and the integer index
 * and value of that reward, read column by column from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;

  public class RV3_MultiplayLPRewardTable : ASingleKeyData 
  {
	  public RV3_MultiplayLPRewardTable() 
	  {
	  }
	  public RV3_MultiplayLPRewardTable(int ID,  float LPValue,  eRewardType LPRewardType,  int LPRewardIndex,  int LPRewardValue) 
	  {
		  this.ID = ID;
		  this.LPValue = LPValue;
		  this.LPRewardType = LPRewardType;
		  this.LPRewardIndex = LPRewardIndex;
		  this.LPRewardValue = LPRewardValue;
	  }
	  public  int ID { get; private set; }
	  public  float LPValue { get; private set; }
	  public  eRewardType LPRewardType { get; private set; }
	  public  int LPRewardIndex { get; private set; }
	  public  int LPRewardValue { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  // LPValue is the only fractional column; it is narrowed from double to float on read.
		  LPValue = (float)_query.GetDouble("LPValue");
		  // An integer with no named member still casts to eRewardType without error.
		  LPRewardType = (eRewardType)_query.GetInteger("LPRewardType");
		  LPRewardIndex = _query.GetInteger("LPRewardIndex");
		  LPRewardValue = _query.GetInteger("LPRewardValue");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_MultiplayLPRewardTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
