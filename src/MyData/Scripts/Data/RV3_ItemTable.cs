/*
 * Holds one row of a material item table: an ID, a material type enum, integer name and
 * description values, an icon string, a grade, a CarConnect value, four get-condition pairs and a
 * sell price. OnSetData fills these from a SQLite query row and casts two kinds of integer column
 * into enums. GetInstance gives the empty row to fill, and GetKey1Type reports the type of the ID
 * key.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_ItemTable : ASingleKeyData 
  {
	  public RV3_ItemTable() 
	  {
	  }
	  public RV3_ItemTable(int ID,  eMaterialType MaterialType,  int MaterialName,  int MaterialDesc,  string MaterialIcon,  int MaterialGrade,  int CarConnect,  eGetConditionType GetCondition1,  int DetailCondition1,  eGetConditionType GetCondition2,  int DetailCondition2,  eGetConditionType GetCondition3,  int DetailCondition3,  eGetConditionType GetCondition4,  int DetailCondition4,  int SellPrice) 
	  {
		  this.ID = ID;
		  this.MaterialType = MaterialType;
		  this.MaterialName = MaterialName;
		  this.MaterialDesc = MaterialDesc;
		  this.MaterialIcon = MaterialIcon;
		  this.MaterialGrade = MaterialGrade;
		  this.CarConnect = CarConnect;
		  this.GetCondition1 = GetCondition1;
		  this.DetailCondition1 = DetailCondition1;
		  this.GetCondition2 = GetCondition2;
		  this.DetailCondition2 = DetailCondition2;
		  this.GetCondition3 = GetCondition3;
		  this.DetailCondition3 = DetailCondition3;
		  this.GetCondition4 = GetCondition4;
		  this.DetailCondition4 = DetailCondition4;
		  this.SellPrice = SellPrice;
	  }
	  public  int ID { get; private set; }
	  public  eMaterialType MaterialType { get; private set; }
	  public  int MaterialName { get; private set; }
	  public  int MaterialDesc { get; private set; }
	  public  string MaterialIcon { get; private set; }
	  public  int MaterialGrade { get; private set; }
	  public  int CarConnect { get; private set; }
	  public  eGetConditionType GetCondition1 { get; private set; }
	  public  int DetailCondition1 { get; private set; }
	  public  eGetConditionType GetCondition2 { get; private set; }
	  public  int DetailCondition2 { get; private set; }
	  public  eGetConditionType GetCondition3 { get; private set; }
	  public  int DetailCondition3 { get; private set; }
	  public  eGetConditionType GetCondition4 { get; private set; }
	  public  int DetailCondition4 { get; private set; }
	  public  int SellPrice { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  ID = _query.GetInteger("ID");
		  // The integer is cast straight to eMaterialType; C# enum casts do not check the value,
		  // so a number with no named member is kept as is rather than rejected.
		  MaterialType = (eMaterialType)_query.GetInteger("MaterialType");
		  // MaterialName and MaterialDesc are integers here, not text.
		  MaterialName = _query.GetInteger("MaterialName");
		  MaterialDesc = _query.GetInteger("MaterialDesc");
		  // MaterialIcon is the only string column; its value is stored exactly as GetString
		  // returns it.
		  MaterialIcon = _query.GetString("MaterialIcon");
		  MaterialGrade = _query.GetInteger("MaterialGrade");
		  CarConnect = _query.GetInteger("CarConnect");
		  // Conditions come in four numbered pairs, each an eGetConditionType cast from an integer
		  // followed by the DetailCondition integer with the same number, read side by side.
		  GetCondition1 = (eGetConditionType)_query.GetInteger("GetCondition1");
		  DetailCondition1 = _query.GetInteger("DetailCondition1");
		  GetCondition2 = (eGetConditionType)_query.GetInteger("GetCondition2");
		  DetailCondition2 = _query.GetInteger("DetailCondition2");
		  GetCondition3 = (eGetConditionType)_query.GetInteger("GetCondition3");
		  DetailCondition3 = _query.GetInteger("DetailCondition3");
		  GetCondition4 = (eGetConditionType)_query.GetInteger("GetCondition4");
		  DetailCondition4 = _query.GetInteger("DetailCondition4");
		  SellPrice = _query.GetInteger("SellPrice");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_ItemTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  return ID.GetType();
	  }
  }
}
