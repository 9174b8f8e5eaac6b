/*
 * Holds one decal group row keyed by int ID: a prefab name, a Count and five fixed index slots.
 * The row is filled by column name from an SQLiteQuery in OnSetData, or by the constructor.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarDecalGroupTable : ASingleKeyData
{
	//----------------------------
	public RV3_CarDecalGroupTable ()
	{
	}
	
	//----------------------------
	public RV3_CarDecalGroupTable ( int ID , string Prefab , int Count , int Index1 , int Index2 , int Index3 , int Index4 , int Index5 )
	{
		this.ID=ID;
		this.Prefab=Prefab;
		this.Count=Count;
		this.Index1=Index1;
		this.Index2=Index2;
		this.Index3=Index3;
		this.Index4=Index4;
		this.Index5=Index5;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public string Prefab{ get; private set; }
	public int Count{ get; private set; }
	public int Index1{ get; private set; }
	public int Index2{ get; private set; }
	public int Index3{ get; private set; }
	public int Index4{ get; private set; }
	public int Index5{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		Prefab = _query.GetString( "Prefab" );
		// Count is stored alongside Index1 to Index5, but the shown code does not tie them
		// together: it neither limits Count to five nor clears the slots beyond Count.
		Count = _query.GetInteger( "Count" );
		Index1 = _query.GetInteger( "Index1" );
		Index2 = _query.GetInteger( "Index2" );
		Index3 = _query.GetInteger( "Index3" );
		Index4 = _query.GetInteger( "Index4" );
		Index5 = _query.GetInteger( "Index5" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarDecalGroupTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}
}

}
