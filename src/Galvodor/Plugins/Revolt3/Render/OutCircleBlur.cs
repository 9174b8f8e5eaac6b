/*
 * Applies a radial blur around a point on screen as a camera image effect, and can drive that blur
 * from the local player's speed. UpdateShader maps speed between a minimum and a maximum to a
 * target strength and picks a clear-circle radius by nitro state, moves the stored current values
 * a time-scaled step, and writes them into the serialized fields. OnRenderImage reads those fields
 * every frame and passes them to the material, so the fields are the shared state between the two.
 * InitShader resets the eased values before a run.
 */
using System;
using UnityEngine;
using Revolt3;


[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/OutCircleBlur")]
public class OutCircleBlur : ImageEffectBase {
    // 現在のブラーの強さ
    private float m_CurStrength = 0f;
    /// <summary>
    /// Eased clear-circle radius carried between UpdateShader calls; it is updated only while speed
    /// exceeds the minimum.
    /// </summary>
    private float m_CurIgnoreRadius = 0f;

    // ブラーの開始位置
    [SerializeField]
    private float m_Dist	    = 2.0f;

    // ブラーの強度
	[SerializeField]
	[Range(0.0f, 10.0f)]
    private float m_Strength    = 3;

    // 補正位置(X)
	[Range(0.0f, 1.0f)]
    [SerializeField]
    private float m_OffsetX		= 0.5f;
    
    // 補正位置(Y)
	[Range(0.0f, 1.0f)]
    [SerializeField]
    private float m_OffsetY     = 0.5f;
    
    // 影響を加えない範囲
	[SerializeField]
	[Range(0.0f, 10.0f)]
	private float m_IgnoreRadius = 0.75f;

    /// <summary>
    /// When false, SetShaderInfo writes nothing and the inspector values drive the effect
    /// unchanged.
    /// </summary>
    [SerializeField]
    private bool m_IsTestByTargetInfo = true;

    // これ未満はぼやけさせない車速
    [SerializeField]
    private float m_MinSpeed = 100f;

    // これ以上にならない車速
    [SerializeField]
    private float m_MaxSpeed = 150f;

    // 通常走行中の最大ブラー強度
    [SerializeField]
	[Range(0.0f, 10.0f)]
    private float m_MaxNormalStrength = 2.7f;

    // 不変円(通常走行時で中心からm_MinSpeed制限を超えるとこぼけ始める影響を受けない円)の半径
    [SerializeField]
	[Range(0.0f, 10.0f)]
    private float m_IgnoreRadiusNormal = 0.9f;

    // 不変円(nitro発動中で中心からm_MinSpeed制限を超えるとこぼけ始める影響を受けない円)の半径
    [SerializeField]
	[Range(0.0f, 10.0f)]
    private float m_IgnoreRadiusNitro = 0.4f;

    public float GetMinSpeed
    {
        get
        {
            return m_MinSpeed;
        }
    }

    public float GetMaxSpeed
    {
        get
        {
            return m_MaxSpeed;
        }
    }

    public float GetMaxNormalStrength
    {
        get
        {
            return m_MaxNormalStrength;
        }
    }

    public float GetIgnoreRadiusNormal
    {
        get
        {
            return m_IgnoreRadiusNormal;
        }
    }

    public float GetIgnoreRadiusNitro
    {
        get
        {
            return m_IgnoreRadiusNitro;
        }
    }

    /// <summary>
    /// Falls back to finding the shader by name when none is assigned, before the base class Start
    /// runs.
    /// </summary>
    private void Awake()
    {
        
        if (shader == null)
        {
            shader = Shader.Find("Image Effects/OutCircleBlur");
        }

    }

	// Use this for initialization
	protected override void Start ()
	{
		base.Start();
	}
    
    // Called by the camera to apply the image effect
    // エフェクトコール情報
    void OnRenderImage (RenderTexture source, RenderTexture destination) 
    {
        // The source is set as _MainTex by hand because Blit is given null; without a shader the
        // frame is copied unchanged.
        if(shader != null)
        {
            material.SetTexture("_MainTex", source);
            material.SetFloat("_Dist", m_Dist);
            material.SetFloat("_Strength", m_Strength);
            material.SetFloat("_OffsetX", m_OffsetX);
            material.SetFloat("_OffsetY", m_OffsetY);
            material.SetFloat("_IgnoreRadius", m_IgnoreRadius);
            Graphics.Blit (null, destination, material);
        }
        else
        {
            Graphics.Blit(source, destination);
        }
    }

    /// <summary>
    /// Clears the eased strength and radius so the next run eases up from zero.
    /// </summary>
    public void InitShader()
    {
        m_CurStrength = 0f;
        m_CurIgnoreRadius = 0f;
    }

    /// <summary>
    /// Returns early when the camera platform, player manager, camera or local player is missing,
    /// leaving the fields as they were.
    /// </summary>
    public void UpdateShader(CameraPlatformBase cCPB)
    {
        if (cCPB == null)
            return;

        if (PlayerManager.Instance == null)
        {
            return;
        }

        Camera cCamera = cCPB.GetCamera();

        if (cCamera == null)
        {
            return;
        }

        var cLocalPlayer = PlayerManager.Instance.LocalPlayer;
        if(cLocalPlayer == null)
        {
            return;
        }

        float fTempMin = 0f;
        float fTempMax = 0f;

        float fOffsetX = 0.5f;
        float fOffsetY = 0.5f;

        float fStrength = 0f;
        float fIgnoreRadius = 0f;

        float fRate = 0.0f;
        float fTime = 0.0f;

        // Step fraction per call; at 60 frames per second this is about 0.05.
        fRate = Time.deltaTime * 3;

        // The speed band width; with the defaults 150 and 100 it is 50, and a band of zero or less
        // disables the blur.
        var fOverSpeed = GetMaxSpeed - GetMinSpeed;

        // まだ車速MIN超えてない場合は無視
        if (cLocalPlayer.CurrentSpeed > GetMinSpeed && 0 < fOverSpeed)
        {
            // シェーダーで使う補正用のワードをセット
            Vector3 vScreenPos = cCamera.WorldToViewportPoint(cLocalPlayer.transform.position);
            // The blur centres on the player's viewport position, clamped so a player off screen
            // at x 1.3 uses 1.
            fOffsetX = Mathf.Clamp01(vScreenPos.x);
            fOffsetY = Mathf.Clamp01(vScreenPos.y);

            // 今回目指す影響範囲計算
            if (0 < fOverSpeed)
            {
                // Speed is clamped into the band: with defaults, speed 125 gives 25 / 50 × 2.7 =
                // 1.35, and speed 200 gives the full 2.7.
                fTime = Mathf.Clamp(cLocalPlayer.CurrentSpeed, GetMinSpeed, GetMaxSpeed) - GetMinSpeed;
                fStrength = fTime / fOverSpeed * GetMaxNormalStrength;

                fIgnoreRadius = (true == cCPB.UseNitro) ? GetIgnoreRadiusNitro : GetIgnoreRadiusNormal;

                fTempMin = Mathf.Min(m_CurIgnoreRadius, fIgnoreRadius);
                fTempMax = Mathf.Max(m_CurIgnoreRadius, fIgnoreRadius);
                // Lerp runs from the smaller to the larger of current and target, so the result
                // always starts from the lower value: current 0.9 and target 0.4 at rate 0.05
                // gives 0.425.
                fIgnoreRadius = m_CurIgnoreRadius = Mathf.Lerp(fTempMin, fTempMax, fRate);
            }
        }

        // 0.1秒かけて現在のブラーの強さに値を追いつかせる※上記はIgnoreRadiusも同様
        fTempMin = Mathf.Min(m_CurStrength, fStrength);
        // Same easing for strength: rising from 0 to 1.35 gives 0.0675, while falling from 2.0 to
        // 0 gives 0.1. Below the minimum speed the target is 0 and the centre returns to 0.5, 0.5.
        fTempMax = Mathf.Max(m_CurStrength, fStrength);
        fStrength = m_CurStrength = Mathf.Lerp(fTempMin, fTempMax, fRate);

        // シェーダーに値をセット
        SetShaderInfo(fOffsetX, fOffsetY, fStrength, fIgnoreRadius);
    }

    /// <summary>
    /// Copies the computed values into the serialized fields that OnRenderImage sends to the
    /// material.
    /// </summary>
    private void SetShaderInfo(float fOffsetX, float fOffsetY, float fStrength, float fIgnoreRadius)
    {
        if (false == m_IsTestByTargetInfo)
            return;

        m_OffsetX = fOffsetX;
        m_OffsetY = fOffsetY;
        m_Strength = fStrength;
        m_IgnoreRadius = fIgnoreRadius;
    }
}
