/*
 * Holds one row of an item set: an ID, a Coin amount, eight pairs of item ID and count, and three
 * integer columns named String1 to String3. OnSetData copies each column by name from a SQLite
 * query row into the matching property. GetInstance gives the empty instance that call fills, and
 * the constructor takes the same twenty-one values in column order. The key is ID, whose type
 * GetKey1Type reports.
 */
namespace MyData.Data
{
  using System;

  public class RV3_ItemSET : ASingleKeyData 
  {
	  public RV3_ItemSET() 
	  {
	  }
	  /// <summary>
	  /// Parameters pair up by position as ItemIDn then ItemCountn; swapping two arguments of the
	  /// same int type still compiles without error.
	  /// </summary>
	  public RV3_ItemSET(int ID,  int Coin,  int ItemID1,  int ItemCount1,  int ItemID2,  int ItemCount2,  int ItemID3,  int ItemCount3,  int ItemID4,  int ItemCount4,  int ItemID5,  int ItemCount5,  int ItemID6,  int ItemCount6,  int ItemID7,  int ItemCount7,  int ItemID8,  int ItemCount8,  int String1,  int String2,  int String3) 
	  {
		  this.ID = ID;
		  this.Coin = Coin;
		  this.ItemID1 = ItemID1;
		  this.ItemCount1 = ItemCount1;
		  this.ItemID2 = ItemID2;
		  this.ItemCount2 = ItemCount2;
		  this.ItemID3 = ItemID3;
		  this.ItemCount3 = ItemCount3;
		  this.ItemID4 = ItemID4;
		  this.ItemCount4 = ItemCount4;
		  this.ItemID5 = ItemID5;
		  this.ItemCount5 = ItemCount5;
		  this.ItemID6 = ItemID6;
		  this.ItemCount6 = ItemCount6;
		  this.ItemID7 = ItemID7;
		  this.ItemCount7 = ItemCount7;
		  this.ItemID8 = ItemID8;
		  this.ItemCount8 = ItemCount8;
		  this.String1 = String1;
		  this.String2 = String2;
		  this.String3 = String3;
	  }
	  public  int ID { get; private set; }
	  public  int Coin { get; private set; }
	  public  int ItemID1 { get; private set; }
	  public  int ItemCount1 { get; private set; }
	  public  int ItemID2 { get; private set; }
	  public  int ItemCount2 { get; private set; }
	  public  int ItemID3 { get; private set; }
	  public  int ItemCount3 { get; private set; }
	  public  int ItemID4 { get; private set; }
	  public  int ItemCount4 { get; private set; }
	  public  int ItemID5 { get; private set; }
	  public  int ItemCount5 { get; private set; }
	  public  int ItemID6 { get; private set; }
	  public  int ItemCount6 { get; private set; }
	  public  int ItemID7 { get; private set; }
	  public  int ItemCount7 { get; private set; }
	  public  int ItemID8 { get; private set; }
	  public  int ItemCount8 { get; private set; }
	  public  int String1 { get; private set; }
	  public  int String2 { get; private set; }
	  public  int String3 { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Coin = _query.GetInteger("Coin");
		  // Each column name string must match the table exactly; renaming a property leaves the
		  // lookup unchanged, while editing the string changes which column is read.
		  ItemID1 = _query.GetInteger("ItemID1");
		  ItemCount1 = _query.GetInteger("ItemCount1");
		  ItemID2 = _query.GetInteger("ItemID2");
		  ItemCount2 = _query.GetInteger("ItemCount2");
		  ItemID3 = _query.GetInteger("ItemID3");
		  ItemCount3 = _query.GetInteger("ItemCount3");
		  ItemID4 = _query.GetInteger("ItemID4");
		  ItemCount4 = _query.GetInteger("ItemCount4");
		  ItemID5 = _query.GetInteger("ItemID5");
		  ItemCount5 = _query.GetInteger("ItemCount5");
		  ItemID6 = _query.GetInteger("ItemID6");
		  ItemCount6 = _query.GetInteger("ItemCount6");
		  ItemID7 = _query.GetInteger("ItemID7");
		  ItemCount7 = _query.GetInteger("ItemCount7");
		  ItemID8 = _query.GetInteger("ItemID8");
		  ItemCount8 = _query.GetInteger("ItemCount8");
		  // These three columns are read with GetInteger, so they hold numbers, not text.
		  String1 = _query.GetInteger("String1");
		  String2 = _query.GetInteger("String2");
		  String3 = _query.GetInteger("String3");
	  }

	  /// <summary>
	  /// Returned as the base type AData so a caller can create rows without naming this class; the
	  /// result is empty until OnSetData fills it.
	  /// </summary>
	  public static AData GetInstance()
	  {
		  return new RV3_ItemSET();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
