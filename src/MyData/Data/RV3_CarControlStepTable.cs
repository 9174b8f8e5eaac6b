/*
 * Holds one row of the control-part step table, keyed by ID and PartsPosition together. A row is
 * filled either through the full constructor or by OnSetData, which reads each named column from
 * an SQLiteQuery. GetInstance supplies the empty instance that such filling starts from. The two
 * key-type overrides take their answer from the property types rather than the values, so they
 * give int and ePartsPostion even on an unfilled instance.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarControlStepTable : ADoubleKeyData
{
	//----------------------------
	public RV3_CarControlStepTable ()
	{
	}
	
	//----------------------------
	public RV3_CarControlStepTable ( int ID , int Step , int NextID , int JumpID , ePartsPostion PartsPosition , int CoinCost , int MaterialType , int MaterialCost , float LimitSpeed , float AngularDrag , float MaximumSteerAngle , float UIAccelerator , float UIHandling , float TotalScore , int CONPrefabID )
	{
		this.ID=ID;
		this.Step=Step;
		this.NextID=NextID;
		// NextID and JumpID are stored as plain integers, and this class does not check that they
		// name existing rows.
		this.JumpID=JumpID;
		this.PartsPosition=PartsPosition;
		this.CoinCost=CoinCost;
		this.MaterialType=MaterialType;
		this.MaterialCost=MaterialCost;
		this.LimitSpeed=LimitSpeed;
		this.AngularDrag=AngularDrag;
		this.MaximumSteerAngle=MaximumSteerAngle;
		this.UIAccelerator=UIAccelerator;
		this.UIHandling=UIHandling;
		this.TotalScore=TotalScore;
		this.CONPrefabID=CONPrefabID;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public int Step{ get; private set; }
	public int NextID{ get; private set; }
	public int JumpID{ get; private set; }
	public ePartsPostion PartsPosition{ get; private set; }
	public int CoinCost{ get; private set; }
	public int MaterialType{ get; private set; }
	public int MaterialCost{ get; private set; }
	public float LimitSpeed{ get; private set; }
	public float AngularDrag{ get; private set; }
	public float MaximumSteerAngle{ get; private set; }
	public float UIAccelerator{ get; private set; }
	public float UIHandling{ get; private set; }
	public float TotalScore{ get; private set; }
	public int CONPrefabID{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		Step = _query.GetInteger( "Step" );
		NextID = _query.GetInteger( "NextID" );
		JumpID = _query.GetInteger( "JumpID" );
		// The stored integer is cast straight to ePartsPostion with no range check, so a column
		// value outside the enum's named members still gives an instance holding that raw number.
		PartsPosition = (ePartsPostion)_query.GetInteger( "PartsPosition" );
		CoinCost = _query.GetInteger( "CoinCost" );
		MaterialType = _query.GetInteger( "MaterialType" );
		MaterialCost = _query.GetInteger( "MaterialCost" );
		// Each column is read as double and narrowed to float, so precision beyond about seven
		// significant digits is lost; for example, 0.1 is held as 0.100000001.
		LimitSpeed = (float)_query.GetDouble( "LimitSpeed" );
		AngularDrag = (float)_query.GetDouble( "AngularDrag" );
		MaximumSteerAngle = (float)_query.GetDouble( "MaximumSteerAngle" );
		UIAccelerator = (float)_query.GetDouble( "UIAccelerator" );
		UIHandling = (float)_query.GetDouble( "UIHandling" );
		TotalScore = (float)_query.GetDouble( "TotalScore" );
		CONPrefabID = _query.GetInteger( "CONPrefabID" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarControlStepTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}

	public override System.Type GetKey2Type()
	{
		// Returns the enum type ePartsPostion, not int, even though the column is read as an
		// integer.
		return PartsPosition.GetType();
	}
}

}
