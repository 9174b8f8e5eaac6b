/*
 * Holds one row of a limit group table keyed by StageID rather than an ID column: a GroupString
 * integer, a GroupImg string, six EnterCar integers and a StartID. OnSetData copies each column
 * from a SQLite query row by name, and GetKey1Type reports the type of StageID.
 */
namespace MyData.Data
{
  using System;
  using System.Text;

  public class RV3_LimitGroupTable : ASingleKeyData 
  {
	  public RV3_LimitGroupTable() 
	  {
	  }
	  /// <summary>
	  /// Argument order matches the order in which OnSetData reads the columns, with the six
	  /// EnterCar values in sequence from 1 to 6.
	  /// </summary>
	  public RV3_LimitGroupTable(int StageID,  int GroupString,  string GroupImg,  int EnterCar1,  int EnterCar2,  int EnterCar3,  int EnterCar4,  int EnterCar5,  int EnterCar6,  int StartID) 
	  {
		  this.StageID = StageID;
		  this.GroupString = GroupString;
		  this.GroupImg = GroupImg;
		  this.EnterCar1 = EnterCar1;
		  this.EnterCar2 = EnterCar2;
		  this.EnterCar3 = EnterCar3;
		  this.EnterCar4 = EnterCar4;
		  this.EnterCar5 = EnterCar5;
		  this.EnterCar6 = EnterCar6;
		  this.StartID = StartID;
	  }
	  public  int StageID { get; private set; }
	  public  int GroupString { get; private set; }
	  public  string GroupImg { get; private set; }
	  public  int EnterCar1 { get; private set; }
	  public  int EnterCar2 { get; private set; }
	  public  int EnterCar3 { get; private set; }
	  public  int EnterCar4 { get; private set; }
	  public  int EnterCar5 { get; private set; }
	  public  int EnterCar6 { get; private set; }
	  public  int StartID { get; private set; }

	  protected override void OnSetData(SQLiteQuery _query)
	  {
		  StageID = _query.GetInteger("StageID");
		  GroupString = _query.GetInteger("GroupString");
		  GroupImg = _query.GetString("GroupImg");
		  EnterCar1 = _query.GetInteger("EnterCar1");
		  EnterCar2 = _query.GetInteger("EnterCar2");
		  EnterCar3 = _query.GetInteger("EnterCar3");
		  EnterCar4 = _query.GetInteger("EnterCar4");
		  EnterCar5 = _query.GetInteger("EnterCar5");
		  EnterCar6 = _query.GetInteger("EnterCar6");
		  StartID = _query.GetInteger("StartID");
	  }

	  public static AData GetInstance()
	  {
		  return new RV3_LimitGroupTable();
	  }

	  public override System.Type GetKey1Type()
	  {
		  // StageID is the key field here; StartID is an ordinary column and plays no part in the
		  // key.
		  return StageID.GetType();
	  }
  }
}
