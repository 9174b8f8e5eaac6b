using System.Collections.Generic;
using UnityEngine;
using MyData.Data;

namespace Revolt3.Track
{
	/// <summary>
	/// The ground of a track collider, which a wheel that touches it reads: its grip, torque, steering and wheel effects
	/// from RV3_GroundMaterial, whose row for a body type has the ID (int)bodyType * 100 + GroundID_ (like the AI settings
	/// 101/201/301), and a ground effect (a jump ramp lifts the car, a tunnel presses it down).
	/// </summary>
	public class GroundMaterial : MonoBehaviour
	{
		public enum eEffect
		{
			NONE,
			JUMP,
			TUNNEL,
		}

		#region Inspector
		public int GroundID_;
		public eEffect EffectType_ = eEffect.NONE;
		public float BoosterTorqueRate_ = 1f;
		public float Force_;
		#endregion

		private readonly Dictionary<eBodyType, RV3_GroundMaterial> tables_ = new Dictionary<eBodyType, RV3_GroundMaterial>();
		private readonly Dictionary<string, GameObject> effects_ = new Dictionary<string, GameObject>();

		#region Table
		private RV3_GroundMaterial GetTable(eBodyType _bodyType)
		{
			RV3_GroundMaterial table;
			if (!tables_.TryGetValue(_bodyType, out table))
			{
				table = DataManager.GetRV3_GroundMaterial((int)_bodyType * 100 + GroundID_);
				if (table == null)
					Debug.LogError("GroundMaterial: no RV3_GroundMaterial for ground " + GroundID_ + ", body " + _bodyType);
				tables_.Add(_bodyType, table);
			}
			return table;
		}

		public eGroundEffectType GroundEffectType
		{
			get
			{
				RV3_GroundMaterial table = GetTable(eBodyType.Onroad);
				return table != null ? table.GroundEffectType : eGroundEffectType.ASPHALT;
			}
		}

		public float GetFullTorqueRate(eBodyType _bodyType)
		{
			RV3_GroundMaterial table = GetTable(_bodyType);
			return table != null ? table.FullTorqueRate : 1f;
		}

		public float GetSteerAngle(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial table = GetTable(_bodyType);
			if (table == null) return 0f;
			return _drift ? table.D_SteerAngle : table.SteerAngle;
		}

		public float GetVelocityRate(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial table = GetTable(_bodyType);
			if (table == null) return 0f;
			return _drift ? table.D_VelocityRate : table.VelocityRate;
		}
		#endregion

		#region Friction
		public WheelFrictionCurve GetFForwardFriction(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial t = GetTable(_bodyType);
			if (t == null) return new WheelFrictionCurve();
			return _drift ? Curve(t.D_FF_ExtremumSlip, t.D_FF_ExtremumValue, t.D_FF_AsymptoteSlip, t.D_FF_AsymptoteValue, t.D_FF_stiffness)
				: Curve(t.FF_ExtremumSlip, t.FF_ExtremumValue, t.FF_AsymptoteSlip, t.FF_AsymptoteValue, t.FF_stiffness);
		}

		public WheelFrictionCurve GetFSidewaysFriction(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial t = GetTable(_bodyType);
			if (t == null) return new WheelFrictionCurve();
			return _drift ? Curve(t.D_FS_ExtremumSlip, t.D_FS_ExtremumValue, t.D_FS_AsymptoteSlip, t.D_FS_AsymptoteValue, t.D_FS_Stiffness)
				: Curve(t.FS_ExtremumSlip, t.FS_ExtremumValue, t.FS_AsymptoteSlip, t.FS_AsymptoteValue, t.FS_Stiffness);
		}

		public WheelFrictionCurve GetRForwardFriction(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial t = GetTable(_bodyType);
			if (t == null) return new WheelFrictionCurve();
			return _drift ? Curve(t.D_BF_ExtremumSlip, t.D_BF_ExtremumValue, t.D_BF_AsymptoteSlip, t.D_BF_AsymptoteValue, t.D_BF_stiffness)
				: Curve(t.BF_ExtremumSlip, t.BF_ExtremumValue, t.BF_AsymptoteSlip, t.BF_AsymptoteValue, t.BF_stiffness);
		}

		public WheelFrictionCurve GetRSidewaysFriction(eBodyType _bodyType, bool _drift = false)
		{
			RV3_GroundMaterial t = GetTable(_bodyType);
			if (t == null) return new WheelFrictionCurve();
			return _drift ? Curve(t.D_BS_ExtremumSlip, t.D_BS_ExtremumValue, t.D_BS_AsymptoteSlip, t.D_BS_AsymptoteValue, t.D_BS_Stiffness)
				: Curve(t.BS_ExtremumSlip, t.BS_ExtremumValue, t.BS_AsymptoteSlip, t.BS_AsymptoteValue, t.BS_Stiffness);
		}

		private static WheelFrictionCurve Curve(float _extremumSlip, float _extremumValue, float _asymptoteSlip, float _asymptoteValue, float _stiffness)
		{
			WheelFrictionCurve curve = new WheelFrictionCurve();
			curve.extremumSlip = _extremumSlip;
			curve.extremumValue = _extremumValue;
			curve.asymptoteSlip = _asymptoteSlip;
			curve.asymptoteValue = _asymptoteValue;
			curve.stiffness = _stiffness;
			return curve;
		}
		#endregion

		#region Wheel effects (the prefabs are in the effect bundle)
		public string GetFrontWheelEffectName(eBodyType _bodyType)
		{
			RV3_GroundMaterial table = GetTable(_bodyType);
			return table != null && table.FE_PrefabName != null ? table.FE_PrefabName : string.Empty;
		}

		public string GetRearWheelEffectName(eBodyType _bodyType)
		{
			RV3_GroundMaterial table = GetTable(_bodyType);
			return table != null && table.BE_PrefabName != null ? table.BE_PrefabName : string.Empty;
		}

		public GameObject GetFrontWheelEffect(eBodyType _bodyType)
		{
			return LoadEffect(GetFrontWheelEffectName(_bodyType));
		}

		public GameObject GetRearWheelEffect(eBodyType _bodyType)
		{
			return LoadEffect(GetRearWheelEffectName(_bodyType));
		}

		private GameObject LoadEffect(string _name)
		{
			if (_name.Length == 0) return null;
			GameObject prefab;
			if (!effects_.TryGetValue(_name, out prefab))
			{
				prefab = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.Effect, _name, typeof(GameObject)) as GameObject;
				effects_.Add(_name, prefab);
			}
			return prefab;
		}
		#endregion
	}
}
