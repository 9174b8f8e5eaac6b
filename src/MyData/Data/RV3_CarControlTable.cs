/*
 * Holds one row of car control tuning values, keyed by a single int ID. OnSetData fills the row
 * from an SQLiteQuery by column name, the constructor fills it directly, and GetInstance gives a
 * blank instance to be filled. Every member except ID is a float, covering wheel and steering
 * physics and UI display figures.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarControlTable : ASingleKeyData
{
	//----------------------------
	public RV3_CarControlTable ()
	{
	}
	
	//----------------------------
	public RV3_CarControlTable ( int ID , float TouqueRate , float AngularDrag , float MaximumSteerAngle , float WheelSuspensionDistance , float WheelForceAppPointDistance , float WheelSpring , float WheelDamper , float WheelTargetPosion , float UITopSpeed , float UIAccelerator , float UIHandling , float UINitro , float TotalScore )
	{
		// Sets every property in one pass. A row built here never goes through OnSetData, so when
		// a column is added, both paths must be kept in step.
		this.ID=ID;
		this.TouqueRate=TouqueRate;
		this.AngularDrag=AngularDrag;
		this.MaximumSteerAngle=MaximumSteerAngle;
		this.WheelSuspensionDistance=WheelSuspensionDistance;
		this.WheelForceAppPointDistance=WheelForceAppPointDistance;
		this.WheelSpring=WheelSpring;
		this.WheelDamper=WheelDamper;
		this.WheelTargetPosion=WheelTargetPosion;
		this.UITopSpeed=UITopSpeed;
		this.UIAccelerator=UIAccelerator;
		this.UIHandling=UIHandling;
		this.UINitro=UINitro;
		this.TotalScore=TotalScore;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public float TouqueRate{ get; private set; }
	public float AngularDrag{ get; private set; }
	public float MaximumSteerAngle{ get; private set; }
	public float WheelSuspensionDistance{ get; private set; }
	public float WheelForceAppPointDistance{ get; private set; }
	public float WheelSpring{ get; private set; }
	public float WheelDamper{ get; private set; }
	public float WheelTargetPosion{ get; private set; }
	public float UITopSpeed{ get; private set; }
	public float UIAccelerator{ get; private set; }
	public float UIHandling{ get; private set; }
	public float UINitro{ get; private set; }
	public float TotalScore{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		// Each float column is read as double and cast down, which keeps about seven significant
		// digits; a stored 1.23456789 comes back as roughly 1.234568.
		TouqueRate = (float)_query.GetDouble( "TouqueRate" );
		AngularDrag = (float)_query.GetDouble( "AngularDrag" );
		MaximumSteerAngle = (float)_query.GetDouble( "MaximumSteerAngle" );
		WheelSuspensionDistance = (float)_query.GetDouble( "WheelSuspensionDistance" );
		WheelForceAppPointDistance = (float)_query.GetDouble( "WheelForceAppPointDistance" );
		WheelSpring = (float)_query.GetDouble( "WheelSpring" );
		WheelDamper = (float)_query.GetDouble( "WheelDamper" );
		WheelTargetPosion = (float)_query.GetDouble( "WheelTargetPosion" );
		UITopSpeed = (float)_query.GetDouble( "UITopSpeed" );
		UIAccelerator = (float)_query.GetDouble( "UIAccelerator" );
		UIHandling = (float)_query.GetDouble( "UIHandling" );
		UINitro = (float)_query.GetDouble( "UINitro" );
		TotalScore = (float)_query.GetDouble( "TotalScore" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarControlTable();
	}

	public override System.Type GetKey1Type()
	{
		// ID.GetType() yields System.Int32 whatever ID holds, so this works on an instance from
		// GetInstance before any data is set.
		return ID.GetType();
	}
}

}
