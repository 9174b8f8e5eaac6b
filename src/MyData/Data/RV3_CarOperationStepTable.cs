/*
 * Holds one row of a car operation step table: ids for the step and the rows it leads to, a part
 * position, coin and material costs, physics tuning floats, UI rating floats, a total score and a
 * prefab id. Like a single-key row, it is created blank and filled from a SQLite query by
 * OnSetData, or built whole by the long constructor. It has two keys, ID and PartsPosition, and
 * GetKey1Type and GetKey2Type report their types.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarOperationStepTable : ADoubleKeyData
{
	//----------------------------
	public RV3_CarOperationStepTable ()
	{
	}

	//----------------------------
	public RV3_CarOperationStepTable ( int ID , int Step , int NextID , int JumpID , ePartsPostion PartsPosition , int CoinCost , int MaterialType , int MaterialCost , float TopSpeed , float FullTorqueOverAllWheel , float LimitSpeed , float StartBoosterTorque , float AngularDrag , float MaximumSteerAngle , float NitroCapacity , float NitroAddSpeed , float UITopSpeed , float UIAccelerator , float UIHandling , float UINitro , float TotalScore , int OPPrefabID )
	{
		// Copies each argument into its same-named property; float arguments are stored as given,
		// so unlike OnSetData no double-to-float narrowing happens here.
		this.ID=ID;
		this.Step=Step;
		this.NextID=NextID;
		this.JumpID=JumpID;
		this.PartsPosition=PartsPosition;
		this.CoinCost=CoinCost;
		this.MaterialType=MaterialType;
		this.MaterialCost=MaterialCost;
		this.TopSpeed=TopSpeed;
		this.FullTorqueOverAllWheel=FullTorqueOverAllWheel;
		this.LimitSpeed=LimitSpeed;
		this.StartBoosterTorque=StartBoosterTorque;
		this.AngularDrag=AngularDrag;
		this.MaximumSteerAngle=MaximumSteerAngle;
		this.NitroCapacity=NitroCapacity;
		this.NitroAddSpeed=NitroAddSpeed;
		this.UITopSpeed=UITopSpeed;
		this.UIAccelerator=UIAccelerator;
		this.UIHandling=UIHandling;
		this.UINitro=UINitro;
		this.TotalScore=TotalScore;
		this.OPPrefabID=OPPrefabID;
	}

	//----------------------------
	public int ID{ get; private set; }
	public int Step{ get; private set; }
	public int NextID{ get; private set; }
	public int JumpID{ get; private set; }
	/// <summary>
	/// Second key; its declared enum type is what GetKey2Type returns.
	/// </summary>
	public ePartsPostion PartsPosition{ get; private set; }
	public int CoinCost{ get; private set; }
	public int MaterialType{ get; private set; }
	public int MaterialCost{ get; private set; }
	public float TopSpeed{ get; private set; }
	public float FullTorqueOverAllWheel{ get; private set; }
	public float LimitSpeed{ get; private set; }
	public float StartBoosterTorque{ get; private set; }
	public float AngularDrag{ get; private set; }
	public float MaximumSteerAngle{ get; private set; }
	public float NitroCapacity{ get; private set; }
	public float NitroAddSpeed{ get; private set; }
	public float UITopSpeed{ get; private set; }
	public float UIAccelerator{ get; private set; }
	public float UIHandling{ get; private set; }
	public float UINitro{ get; private set; }
	public float TotalScore{ get; private set; }
	public int OPPrefabID{ get; private set; }

	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		Step = _query.GetInteger( "Step" );
		NextID = _query.GetInteger( "NextID" );
		JumpID = _query.GetInteger( "JumpID" );
		// The column is stored as an integer and cast to the enum; C# does no range check on this
		// cast, so an integer with no matching enum member is kept as is.
		PartsPosition = (ePartsPostion)_query.GetInteger( "PartsPosition" );
		CoinCost = _query.GetInteger( "CoinCost" );
		MaterialType = _query.GetInteger( "MaterialType" );
		MaterialCost = _query.GetInteger( "MaterialCost" );
		// This and the float columns below are read as double and narrowed to float, so a stored
		// 0.1 is held as the nearest float, about 0.100000001.
		TopSpeed = (float)_query.GetDouble( "TopSpeed" );
		FullTorqueOverAllWheel = (float)_query.GetDouble( "FullTorqueOverAllWheel" );
		LimitSpeed = (float)_query.GetDouble( "LimitSpeed" );
		StartBoosterTorque = (float)_query.GetDouble( "StartBoosterTorque" );
		AngularDrag = (float)_query.GetDouble( "AngularDrag" );
		MaximumSteerAngle = (float)_query.GetDouble( "MaximumSteerAngle" );
		NitroCapacity = (float)_query.GetDouble( "NitroCapacity" );
		NitroAddSpeed = (float)_query.GetDouble( "NitroAddSpeed" );
		UITopSpeed = (float)_query.GetDouble( "UITopSpeed" );
		UIAccelerator = (float)_query.GetDouble( "UIAccelerator" );
		UIHandling = (float)_query.GetDouble( "UIHandling" );
		UINitro = (float)_query.GetDouble( "UINitro" );
		TotalScore = (float)_query.GetDouble( "TotalScore" );
		OPPrefabID = _query.GetInteger( "OPPrefabID" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		// Returns a blank row with every number at 0 and PartsPosition at the enum's zero value
		// until OnSetData fills it.
		return new RV3_CarOperationStepTable();
	}

	public override System.Type GetKey1Type()
	{
		// Always System.Int32, taken from ID's runtime type whatever its value.
		return ID.GetType();
	}

	public override System.Type GetKey2Type()
	{
		// Boxing an enum keeps its enum type, so this returns the ePartsPostion type, not Int32,
		// for any PartsPosition value, including the zero value of a blank row.
		return PartsPosition.GetType();
	}
}

}
