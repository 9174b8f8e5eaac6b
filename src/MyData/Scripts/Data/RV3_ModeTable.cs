/*
 * Holds one game mode row: an ID key, a Desc string, the ModeOpenLevel integer and an ERType read
 * as an integer and cast to eTicketType, filled from a SQLite query by OnSetData.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_ModeTable : ASingleKeyData 
  {
	  public RV3_ModeTable() 
	  {
	  }
	  public RV3_ModeTable(int ID,  string Desc,  int ModeOpenLevel,  eTicketType ERType) 
	  {
		  this.ID = ID;
		  this.Desc = Desc;
		  this.ModeOpenLevel = ModeOpenLevel;
		  this.ERType = ERType;
	  }
	  public  int ID { get; private set; }
	  public  string Desc { get; private set; }
	  public  int ModeOpenLevel { get; private set; }
	  public  eTicketType ERType { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  Desc = _query.GetString("Desc");
		  ModeOpenLevel = _query.GetInteger("ModeOpenLevel");
		  // The property is named ERType while its type is eTicketType; the column name string
		  // must stay ERType.
		  ERType = (eTicketType)_query.GetInteger("ERType");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_ModeTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
