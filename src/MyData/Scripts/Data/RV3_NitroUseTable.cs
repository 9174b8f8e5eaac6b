/*
 * Holds one nitro use row: an ID key, a Desc string, a minimum and a maximum capacity ratio and a
 * SpeedRate. Each of the three numbers is a float narrowed from a double column, and OnSetData
 * fills the row from a SQLite query.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_NitroUseTable : ASingleKeyData 
  {
	  public RV3_NitroUseTable() 
	  {
	  }
	  public RV3_NitroUseTable(int ID,  string Desc,  float NitroUseMinCapacityRatio,  float NitroUseMaxCapacityRatio,  float SpeedRate) 
	  {
		  this.ID = ID;
		  this.Desc = Desc;
		  this.NitroUseMinCapacityRatio = NitroUseMinCapacityRatio;
		  this.NitroUseMaxCapacityRatio = NitroUseMaxCapacityRatio;
		  this.SpeedRate = SpeedRate;
	  }
	  public  int ID { get; private set; }
	  public  string Desc { get; private set; }
	  public  float NitroUseMinCapacityRatio { get; private set; }
	  public  float NitroUseMaxCapacityRatio { get; private set; }
	  public  float SpeedRate { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Desc = _query.GetString("Desc");
		  // Min and max are read separately; nothing here checks that the minimum is not above the
		  // maximum.
		  NitroUseMinCapacityRatio = (float)_query.GetDouble("NitroUseMinCapacityRatio");
		  NitroUseMaxCapacityRatio = (float)_query.GetDouble("NitroUseMaxCapacityRatio");
		  SpeedRate = (float)_query.GetDouble("SpeedRate");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_NitroUseTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // ID is an int, so the key type is System.Int32.
		  return ID.GetType();
	  }
  }
}
