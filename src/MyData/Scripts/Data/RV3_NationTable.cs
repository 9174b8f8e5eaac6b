/*
 * Holds one nation row: an ID read from an integer column and cast to eNationType, plus a
 * NationName string, filled by OnSetData from a SQLite query.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_NationTable : ASingleKeyData 
  {
	  public RV3_NationTable() 
	  {
	  }
	  public RV3_NationTable(eNationType ID,  string NationName) 
	  {
		  this.ID = ID;
		  this.NationName = NationName;
	  }
	  public  eNationType ID { get; private set; }
	  public  string NationName { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = (eNationType)_query.GetInteger("ID");
		  NationName = _query.GetString("NationName");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_NationTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // The key type reported is the eNationType enum, not System.Int32.
		  return ID.GetType();
	  }
  }
}
