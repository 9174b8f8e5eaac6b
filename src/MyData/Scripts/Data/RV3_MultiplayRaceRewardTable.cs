/*
 * Holds one multiplayer race reward row: an ID key, a multiplay type enum, a MultiplayUserCount
 * and eight float values Rank1 to Rank8. OnSetData reads them from a SQLite query row in that
 * order, casting the type column to eMultiplayType and narrowing each rank column from double to
 * float. GetInstance supplies the empty row and GetKey1Type the type of the key.
 */
namespace MyData.Data
{
  using System;

  public class RV3_MultiplayRaceRewardTable : ASingleKeyData 
  {
	  public RV3_MultiplayRaceRewardTable() 
	  {
	  }
	  /// <summary>
	  /// Rank1 to Rank8 are taken by position as the last eight arguments; there is no array, so
	  /// code that needs a given rank must pick the matching property.
	  /// </summary>
	  public RV3_MultiplayRaceRewardTable(int ID,  eMultiplayType MultiplayType,  int MultiplayUserCount,  float Rank1,  float Rank2,  float Rank3,  float Rank4,  float Rank5,  float Rank6,  float Rank7,  float Rank8) 
	  {
		  this.ID = ID;
		  this.MultiplayType = MultiplayType;
		  this.MultiplayUserCount = MultiplayUserCount;
		  this.Rank1 = Rank1;
		  this.Rank2 = Rank2;
		  this.Rank3 = Rank3;
		  this.Rank4 = Rank4;
		  this.Rank5 = Rank5;
		  this.Rank6 = Rank6;
		  this.Rank7 = Rank7;
		  this.Rank8 = Rank8;
	  }
	  public  int ID { get; private set; }
	  public  eMultiplayType MultiplayType { get; private set; }
	  public  int MultiplayUserCount { get; private set; }
	  public  float Rank1 { get; private set; }
	  public  float Rank2 { get; private set; }
	  public  float Rank3 { get; private set; }
	  public  float Rank4 { get; private set; }
	  public  float Rank5 { get; private set; }
	  public  float Rank6 { get; private set; }
	  public  float Rank7 { get; private set; }
	  public  float Rank8 { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  MultiplayType = (eMultiplayType)_query.GetInteger("MultiplayType");
		  MultiplayUserCount = _query.GetInteger("MultiplayUserCount");
		  // All eight rank columns are read even when MultiplayUserCount is smaller; nothing here
		  // ties the two together.
		  Rank1 = (float)_query.GetDouble("Rank1");
		  Rank2 = (float)_query.GetDouble("Rank2");
		  Rank3 = (float)_query.GetDouble("Rank3");
		  Rank4 = (float)_query.GetDouble("Rank4");
		  Rank5 = (float)_query.GetDouble("Rank5");
		  Rank6 = (float)_query.GetDouble("Rank6");
		  Rank7 = (float)_query.GetDouble("Rank7");
		  Rank8 = (float)_query.GetDouble("Rank8");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_MultiplayRaceRewardTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
