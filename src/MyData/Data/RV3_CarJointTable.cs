/*
 * Holds one row that joins a car's parts, keyed by int ID. The operation, control and tire entries
 * are each given as an ID and a level, and there is also a body ID and an upgrade level. OnSetData
 * reads each value from an integer column of the same name in an SQLiteQuery; the constructor sets
 * them directly.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarJointTable : ASingleKeyData
{
	//----------------------------
	public RV3_CarJointTable ()
	{
	}
	
	//----------------------------
	public RV3_CarJointTable ( int ID , int OperationID , int OperationLV , int ControlID , int ControlLV , int TireID , int TireLV , int BodyID , int UpgradeLV )
	{
		this.ID=ID;
		// Each part is named by an ID paired with a level. The values are only stored here, and
		// this class does no lookup on them.
		this.OperationID=OperationID;
		this.OperationLV=OperationLV;
		this.ControlID=ControlID;
		this.ControlLV=ControlLV;
		this.TireID=TireID;
		this.TireLV=TireLV;
		this.BodyID=BodyID;
		this.UpgradeLV=UpgradeLV;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public int OperationID{ get; private set; }
	public int OperationLV{ get; private set; }
	public int ControlID{ get; private set; }
	public int ControlLV{ get; private set; }
	public int TireID{ get; private set; }
	public int TireLV{ get; private set; }
	public int BodyID{ get; private set; }
	public int UpgradeLV{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		OperationID = _query.GetInteger( "OperationID" );
		OperationLV = _query.GetInteger( "OperationLV" );
		ControlID = _query.GetInteger( "ControlID" );
		ControlLV = _query.GetInteger( "ControlLV" );
		TireID = _query.GetInteger( "TireID" );
		TireLV = _query.GetInteger( "TireLV" );
		BodyID = _query.GetInteger( "BodyID" );
		UpgradeLV = _query.GetInteger( "UpgradeLV" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarJointTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}
}

}
