/*
 * Holds one row of car operation tuning keyed by int ID: speed, torque, start-booster, steering,
 * reverse and nitro figures, plus UI display scores, all as floats. OnSetData copies them from an
 * SQLiteQuery by column name, and the constructor does the same from its arguments. GetInstance
 * returns a blank instance to be filled. GetKey1Type reports the type of ID, which is int whatever
 * its value.
 */
using UnityEngine;

namespace MyData.Data
{
public class RV3_CarOperationTable : ASingleKeyData
{
	//----------------------------
	public RV3_CarOperationTable ()
	{
	}
	
	//----------------------------
	public RV3_CarOperationTable ( int ID , float TopSpeed , float FullTorqueOverAllWheel , float LimitSpeed , float TouqueRate , float StartBoosterTorque , float StartBoosterTime , float AngularDrag , float MaximumSteerAngle , float ReverseTorque , float NitroCapacity , float NitroAddSpeed , float UITopSpeed , float UIAccelerator , float UIHandling , float UINitro , float TotalScore )
	{
		// The arguments must follow the declared order exactly: all sixteen values after ID are
		// floats, so a swap would still compile and load the wrong figure.
		this.ID=ID;
		this.TopSpeed=TopSpeed;
		this.FullTorqueOverAllWheel=FullTorqueOverAllWheel;
		this.LimitSpeed=LimitSpeed;
		this.TouqueRate=TouqueRate;
		this.StartBoosterTorque=StartBoosterTorque;
		this.StartBoosterTime=StartBoosterTime;
		this.AngularDrag=AngularDrag;
		this.MaximumSteerAngle=MaximumSteerAngle;
		this.ReverseTorque=ReverseTorque;
		this.NitroCapacity=NitroCapacity;
		this.NitroAddSpeed=NitroAddSpeed;
		this.UITopSpeed=UITopSpeed;
		this.UIAccelerator=UIAccelerator;
		this.UIHandling=UIHandling;
		this.UINitro=UINitro;
		this.TotalScore=TotalScore;
	}
	
	//----------------------------
	public int ID{ get; private set; }
	public float TopSpeed{ get; private set; }
	public float FullTorqueOverAllWheel{ get; private set; }
	public float LimitSpeed{ get; private set; }
	public float TouqueRate{ get; private set; }
	public float StartBoosterTorque{ get; private set; }
	public float StartBoosterTime{ get; private set; }
	public float AngularDrag{ get; private set; }
	public float MaximumSteerAngle{ get; private set; }
	public float ReverseTorque{ get; private set; }
	public float NitroCapacity{ get; private set; }
	public float NitroAddSpeed{ get; private set; }
	public float UITopSpeed{ get; private set; }
	public float UIAccelerator{ get; private set; }
	public float UIHandling{ get; private set; }
	public float UINitro{ get; private set; }
	public float TotalScore{ get; private set; }
	
	//----------------------------
	protected override void OnSetData( SQLiteQuery _query )
	{
		ID = _query.GetInteger( "ID" );
		// Reading as double and then casting to float loses precision; a column holding 123.456789
		// is stored as about 123.4568.
		TopSpeed = (float)_query.GetDouble( "TopSpeed" );
		FullTorqueOverAllWheel = (float)_query.GetDouble( "FullTorqueOverAllWheel" );
		LimitSpeed = (float)_query.GetDouble( "LimitSpeed" );
		TouqueRate = (float)_query.GetDouble( "TouqueRate" );
		StartBoosterTorque = (float)_query.GetDouble( "StartBoosterTorque" );
		StartBoosterTime = (float)_query.GetDouble( "StartBoosterTime" );
		AngularDrag = (float)_query.GetDouble( "AngularDrag" );
		MaximumSteerAngle = (float)_query.GetDouble( "MaximumSteerAngle" );
		ReverseTorque = (float)_query.GetDouble( "ReverseTorque" );
		NitroCapacity = (float)_query.GetDouble( "NitroCapacity" );
		NitroAddSpeed = (float)_query.GetDouble( "NitroAddSpeed" );
		// The UI columns are read the same way as the physics ones. Nothing here derives them from
		// TopSpeed or the other tuning values, or checks them against those values.
		UITopSpeed = (float)_query.GetDouble( "UITopSpeed" );
		UIAccelerator = (float)_query.GetDouble( "UIAccelerator" );
		UIHandling = (float)_query.GetDouble( "UIHandling" );
		UINitro = (float)_query.GetDouble( "UINitro" );
		TotalScore = (float)_query.GetDouble( "TotalScore" );
	}

	//----------------------------
	public static AData GetInstance()
	{
		return new RV3_CarOperationTable();
	}

	public override System.Type GetKey1Type()
	{
		return ID.GetType();
	}
}

}
