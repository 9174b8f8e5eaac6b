/*
 * Groups drift tuning values (speeds, timings, brake torque, steering, angular limits, separation
 * angles and slip rates) into one serializable block that Unity shows and edits together in the
 * inspector. The Range attributes only bound the inspector sliders.
 */
using UnityEngine;

namespace Revolt3
{
	namespace Car
	{
		[System.Serializable]
		public class DriftInfo
		{
			public float LimitSpeed			= 50;
			public float EndSpeed			= 50;
			public float EndCheckTime		= 0.1f;	// 체커 체크 주기 (초)
			public float BreakTorque		= 20;
			public float HoldTime			= 2.5f;
			public float SteerAngle			= 1;
			[Range(0, 90)]	public float MaxAngularVelocity	= 7;
			public float TransformRotate	= 6;

			public int SeparationAngle1		= 15;
			public int SeparationAngle2		= 50;
			public int SeparationAngle3		= 80;

			[Range(0, 1)]	public float SlipRate1 = 0.9f;
			[Range(0, 1)]	public float SlipRate2 = 0.5f;
			[Range(0, 1)]	public float SlipRate3 = 0.6f;
			[Range(0, 1)]	public float SlipRate4 = 0.8f;
			public float Distance			= 30.0f;
			public float EndBoosterTime			= 0.5f;
		}
	}
}
