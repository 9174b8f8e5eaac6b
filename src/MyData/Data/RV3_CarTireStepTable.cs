/*
 * Holds one tire upgrade step row keyed by ID together with PartsPosition. It has the same step,
 * next and jump ID, cost and part-position fields as the control step row, plus drift, nitro and
 * UI figures and a tire prefab name. OnSetData reads them by column name from an SQLiteQuery,
 * casting integers to ePartsPostion and doubles to float. The constructor sets them from its
 * arguments, and GetInstance returns a blank instance to fill. The key-type overrides take their
 * answer from the property types, so they work before any data is loaded.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarTireStepTable : ADoubleKeyData
{
	//----------------------------
	public RV3_CarTireStepTable ()
	{
	}
	
	//----------------------------
	public RV3_CarTireStepTable ( int ID , int Step , int NextID , int JumpID , ePartsPostion PartsPosition , int CoinCost , int MaterialType , int MaterialCost , float LimitSpeed , float AngularDrag , float MaximumSteerAngle , float DriftBreakTouque , float DriftHoldTime , float DriftSteerAngle , float DriftMaxAngularVelocity , float NitroCapacity , float NitroAddSpeed , float UIAccelerator , float UIHandling , float UINitro , float TotalScore , string TirePrefab )
	{
		// There are twenty-two parameters, mostly floats in a row, so a swapped argument compiles
		// without error; call sites must keep to the declared order.
		this.ID=ID;
		this.Step=Step;
		this.NextID=NextID;
		this.JumpID=JumpID;
		this.PartsPosition=PartsPosition;
		this.CoinCost=CoinCost;
		this.MaterialType=MaterialType;
		this.MaterialCost=MaterialCost;
		this.LimitSpeed=LimitSpeed;
		this.AngularDrag=AngularDrag;
		this.MaximumSteerAngle=MaximumSteerAngle;
		this.DriftBreakTouque=DriftBreakTouque;
		this.DriftHoldTime=DriftHoldTime;
		this.DriftSteerAngle=DriftSteerAngle;
		this.DriftMaxAngularVelocity=DriftMaxAngularVelocity;
		this.NitroCapacity=NitroCapacity;
		this.NitroAddSpeed=NitroAddSpeed;
		this.UIAccelerator=UIAccelerator;
		this.UIHandling=UIHandling;
		this.UINitro=UINitro;
		this.TotalScore=TotalScore;
		this.TirePrefab=TirePrefab;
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
	public float DriftBreakTouque{ get; private set; }
	public float DriftHoldTime{ get; private set; }
	public float DriftSteerAngle{ get; private set; }
	public float DriftMaxAngularVelocity{ get; private set; }
	public float NitroCapacity{ get; private set; }
	public float NitroAddSpeed{ get; private set; }
	public float UIAccelerator{ get; private set; }
	public float UIHandling{ get; private set; }
	public float UINitro{ get; private set; }
	public float TotalScore{ get; private set; }
	public string TirePrefab{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		Step = _query.GetInteger( "Step" );
		NextID = _query.GetInteger( "NextID" );
		JumpID = _query.GetInteger( "JumpID" );
		// An integer outside the enum's named values is cast to ePartsPostion without error, so
		// this key can hold a value that matches no named member.
		PartsPosition = (ePartsPostion)_query.GetInteger( "PartsPosition" );
		CoinCost = _query.GetInteger( "CoinCost" );
		MaterialType = _query.GetInteger( "MaterialType" );
		MaterialCost = _query.GetInteger( "MaterialCost" );
		LimitSpeed = (float)_query.GetDouble( "LimitSpeed" );
		AngularDrag = (float)_query.GetDouble( "AngularDrag" );
		MaximumSteerAngle = (float)_query.GetDouble( "MaximumSteerAngle" );
		// The drift values go through the same double-to-float narrowing; a DriftHoldTime of 0.35,
		// for example, is held as about 0.349999994.
		DriftBreakTouque = (float)_query.GetDouble( "DriftBreakTouque" );
		DriftHoldTime = (float)_query.GetDouble( "DriftHoldTime" );
		DriftSteerAngle = (float)_query.GetDouble( "DriftSteerAngle" );
		DriftMaxAngularVelocity = (float)_query.GetDouble( "DriftMaxAngularVelocity" );
		NitroCapacity = (float)_query.GetDouble( "NitroCapacity" );
		NitroAddSpeed = (float)_query.GetDouble( "NitroAddSpeed" );
		UIAccelerator = (float)_query.GetDouble( "UIAccelerator" );
		UIHandling = (float)_query.GetDouble( "UIHandling" );
		UINitro = (float)_query.GetDouble( "UINitro" );
		TotalScore = (float)_query.GetDouble( "TotalScore" );
		// TirePrefab is the only string column in this row, and it is read last.
		TirePrefab = _query.GetString( "TirePrefab" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarTireStepTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}

	public override System.Type GetKey2Type()
	{
		// Returns the enum type, so the second key is typed ePartsPostion rather than int.
		return PartsPosition.GetType();
	}
}

}
