/*
 * Holds one decal row keyed by int ID: icon and resource names, an integer colour, and a cost
 * given as an eCostType plus an amount. It is filled from an SQLiteQuery in OnSetData or by the
 * constructor.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarDecalTable : ASingleKeyData
{
	//----------------------------
	public RV3_CarDecalTable ()
	{
	}
	
	//----------------------------
	public RV3_CarDecalTable ( int ID , string Icon , string ResourceName , int Color , eCostType CostType , int CostValue )
	{
		this.ID=ID;
		this.Icon=Icon;
		this.ResourceName=ResourceName;
		this.Color=Color;
		this.CostType=CostType;
		this.CostValue=CostValue;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public string Icon{ get; private set; }
	public string ResourceName{ get; private set; }
	public int Color{ get; private set; }
	public eCostType CostType{ get; private set; }
	public int CostValue{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		Icon = _query.GetString( "Icon" );
		ResourceName = _query.GetString( "ResourceName" );
		// Color is kept as the integer column value, not as a UnityEngine Color.
		Color = _query.GetInteger( "Color" );
		// The cast to eCostType accepts any integer, so a value with no named member is stored
		// unchecked.
		CostType = (eCostType)_query.GetInteger( "CostType" );
		CostValue = _query.GetInteger( "CostValue" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarDecalTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}
}

}
