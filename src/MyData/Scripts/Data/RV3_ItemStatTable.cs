/*
 * Holds one row of item stats keyed by two values, ID and ItemLevel, so one ID can have a row for
 * each level. Besides a Desc string it carries nine float stat values, each read from a double
 * column. GetKey1Type and GetKey2Type report the types of the two keys, both System.Int32.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_ItemStatTable : ADoubleKeyData 
  {
	  public RV3_ItemStatTable() 
	  {
	  }
	  public RV3_ItemStatTable(int ID,  int ItemLevel,  string Desc,  float ItemStatValue1,  float ItemStatValue2,  float ItemStatValue3,  float ItemStatValue4,  float ItemStatValue5,  float ItemStatValue6,  float ItemStatValue7,  float ItemStatValue8,  float ItemStatValue9) 
	  {
		  // Sets every value directly without touching a query, for building a row in code.
		  this.ID = ID;
		  this.ItemLevel = ItemLevel;
		  this.Desc = Desc;
		  this.ItemStatValue1 = ItemStatValue1;
		  this.ItemStatValue2 = ItemStatValue2;
		  this.ItemStatValue3 = ItemStatValue3;
		  this.ItemStatValue4 = ItemStatValue4;
		  this.ItemStatValue5 = ItemStatValue5;
		  this.ItemStatValue6 = ItemStatValue6;
		  this.ItemStatValue7 = ItemStatValue7;
		  this.ItemStatValue8 = ItemStatValue8;
		  this.ItemStatValue9 = ItemStatValue9;
	  }
	  public  int ID { get; private set; }
	  public  int ItemLevel { get; private set; }
	  public  string Desc { get; private set; }
	  public  float ItemStatValue1 { get; private set; }
	  public  float ItemStatValue2 { get; private set; }
	  public  float ItemStatValue3 { get; private set; }
	  public  float ItemStatValue4 { get; private set; }
	  public  float ItemStatValue5 { get; private set; }
	  public  float ItemStatValue6 { get; private set; }
	  public  float ItemStatValue7 { get; private set; }
	  public  float ItemStatValue8 { get; private set; }
	  public  float ItemStatValue9 { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  ItemLevel = _query.GetInteger("ItemLevel");
		  Desc = _query.GetString("Desc");
		  // Each stat is narrowed from double to float; a stored 0.1, for example, becomes the
		  // nearest float, 0.100000001.
		  ItemStatValue1 = (float)_query.GetDouble("ItemStatValue1");
		  ItemStatValue2 = (float)_query.GetDouble("ItemStatValue2");
		  ItemStatValue3 = (float)_query.GetDouble("ItemStatValue3");
		  ItemStatValue4 = (float)_query.GetDouble("ItemStatValue4");
		  ItemStatValue5 = (float)_query.GetDouble("ItemStatValue5");
		  ItemStatValue6 = (float)_query.GetDouble("ItemStatValue6");
		  ItemStatValue7 = (float)_query.GetDouble("ItemStatValue7");
		  ItemStatValue8 = (float)_query.GetDouble("ItemStatValue8");
		  ItemStatValue9 = (float)_query.GetDouble("ItemStatValue9");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_ItemStatTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }

	  /// <summary>
	  /// Second half of the key; together with GetKey1Type it describes the pair ID plus ItemLevel,
	  /// whereas the single-key tables override only GetKey1Type.
	  /// </summary>
	  public override System.Type GetKey2Type()
	  {
		  return ItemLevel.GetType();
	  }
  }
}
