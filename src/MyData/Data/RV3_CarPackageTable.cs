/*
 * Holds one row that maps a package to a car joint, keyed by PackageID and Num together. OnSetData
 * reads all three columns as integers from an SQLiteQuery.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarPackageTable : ADoubleKeyData
{
	//----------------------------
	public RV3_CarPackageTable ()
	{
	}
	
	//----------------------------
	public RV3_CarPackageTable ( int PackageID , int Num , int CarJointID )
	{
		this.PackageID=PackageID;
		this.Num=Num;
		this.CarJointID=CarJointID;
	}
	
	//----------------------------
	public int PackageID{ get; private set; }
	public int Num{ get; private set; }
	public int CarJointID{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		PackageID = _query.GetInteger( "PackageID" );
		Num = _query.GetInteger( "Num" );
		CarJointID = _query.GetInteger( "CarJointID" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarPackageTable();
	}

	public override System.Type GetKey1Type()
	{
		return PackageID.GetType();
	}

	public override System.Type GetKey2Type()
	{
		// Num.GetType() is System.Int32, the same as key 1, so both keys report int.
		return Num.GetType();
	}
}

}
