/*
 * Holds one multiplayer rank reward row: an ID key, a RankStart and RankEnd pair, and a reward
 * given as a type enum, an index and a value, all read from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;

  public class RV3_MultiplayRankRewardTable : ASingleKeyData 
  {
	  public RV3_MultiplayRankRewardTable() 
	  {
	  }
	  public RV3_MultiplayRankRewardTable(int ID,  int RankStart,  int RankEnd,  eRewardType RankRewardType,  int RankRewardindex,  int RankRewardValue) 
	  {
		  this.ID = ID;
		  this.RankStart = RankStart;
		  this.RankEnd = RankEnd;
		  this.RankRewardType = RankRewardType;
		  this.RankRewardindex = RankRewardindex;
		  this.RankRewardValue = RankRewardValue;
	  }
	  public  int ID { get; private set; }
	  public  int RankStart { get; private set; }
	  public  int RankEnd { get; private set; }
	  public  eRewardType RankRewardType { get; private set; }
	  public  int RankRewardindex { get; private set; }
	  public  int RankRewardValue { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  RankStart = _query.GetInteger("RankStart");
		  // RankStart and RankEnd are stored as read; nothing here checks that RankStart is not
		  // above RankEnd.
		  RankEnd = _query.GetInteger("RankEnd");
		  RankRewardType = (eRewardType)_query.GetInteger("RankRewardType");
		  // The property and the column are both spelled RankRewardindex with a lowercase i, and
		  // the string must match the table's column.
		  RankRewardindex = _query.GetInteger("RankRewardindex");
		  RankRewardValue = _query.GetInteger("RankRewardValue");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_MultiplayRankRewardTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
