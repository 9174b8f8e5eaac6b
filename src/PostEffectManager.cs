/*
 * Each physics step, picks one full-screen camera effect from the local player's car: an
 * underwater wave while the car is in water, a speed blur otherwise, and neither when there is no
 * local car. The effect components are toggled only when the choice changes, and the active one is
 * updated every step.
 */
using UnityEngine;
using Revolt3.Car;

public class PostEffectManager : MonoBehaviour
{
	public enum POSTEFFECT_TYPE
	{
		NONE,
		SPEED,
		UNDERWATER,
		MAX,
	}

	/// <summary>
	/// Effect currently enabled; NONE means both components are off.
	/// </summary>
	POSTEFFECT_TYPE m_Type;

	Transform m_Tr;
	CameraPlatformBase m_CPB;
	[SerializeField]
	OutCircleBlur m_SpeedBlur;
	[SerializeField]
	UnderWaterWave m_WaterBlur;

	void Awake()
	{
		m_Tr = transform;
		m_CPB = this.GetComponentInParent<CameraPlatformBase>();
	}

	void Start()
	{
		// With NOT_USE_ACCELSHADER set and no blur assigned in the inspector, m_SpeedBlur stays
		// null and every SPEED branch below does nothing.
		if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_ACCELSHADER)
			&& m_SpeedBlur == null)
		{
			m_SpeedBlur = gameObject.AddComponent<OutCircleBlur>();
		}
		
		if (m_WaterBlur == null)
		{
			m_WaterBlur = gameObject.AddComponent<UnderWaterWave>();
		}
		
		// Runs after the components may have been added, so both start disabled even though
		// OnEnable already ran before Start.
		InitShader();
	}

	void InitShader()
	{
		m_Type = POSTEFFECT_TYPE.NONE;
		if (m_SpeedBlur != null)
		{
			m_SpeedBlur.enabled = false;
		}
		if (m_WaterBlur != null)
		{
			m_WaterBlur.enabled = false;
		}
	}

	void OnEnable()
	{
		InitShader();
	}

	void FixedUpdate()
	{
		POSTEFFECT_TYPE tempType = CheckPostEffect();

		// Switching only on change keeps InitShader from rerunning each step; for example, SPEED
		// to UNDERWATER disables the blur, then initializes and enables the wave.
		if (!m_Type.Equals(tempType))
		{
			SetUsingShader(m_Type, false);
			SetUsingShader(tempType, true);
			m_Type = tempType;
		}

		switch (m_Type)
		{
			case POSTEFFECT_TYPE.SPEED:
				if (m_SpeedBlur != null)
				{
					m_SpeedBlur.UpdateShader(m_CPB);
				}
				break;
			case POSTEFFECT_TYPE.UNDERWATER:
				if (m_WaterBlur != null)
				{
					m_WaterBlur.UpdateShader();
				}
				break;
		}
	}

	POSTEFFECT_TYPE CheckPostEffect()
	{
		POSTEFFECT_TYPE retType = POSTEFFECT_TYPE.NONE;

		CarController tempCarCtrlr = CarManager.Instance.GetLocalPlayerCarController();
		if (tempCarCtrlr != null)
		{
			if (tempCarCtrlr.IsInWater)
			{
				retType = POSTEFFECT_TYPE.UNDERWATER;
			}
			else
			{
				retType = POSTEFFECT_TYPE.SPEED;
			}
		}

		return retType;
	}

	void SetUsingShader(POSTEFFECT_TYPE eType, bool isUsing)
	{
		switch (eType)
		{
			case POSTEFFECT_TYPE.SPEED:
				if (m_SpeedBlur != null)
				{
					if (isUsing) m_SpeedBlur.InitShader();
					m_SpeedBlur.enabled = isUsing;
				}
				break;
			case POSTEFFECT_TYPE.UNDERWATER:
				if (m_WaterBlur != null)
				{
					if (isUsing) m_WaterBlur.InitShader();
					m_WaterBlur.enabled = isUsing;
				}
				break;
			default:
				// NONE and MAX have no component, so nothing is toggled and m_Type is left as is.
				return;
		}

		m_Type = eType;
	}
}
