/*
 * Draws a circular wave over the camera image through a shader, with the wave radius growing and
 * wrapping in a loop. UpdateShader advances the radius, OnRenderImage passes centre, radius and
 * amplitude to the material, and InitShader restarts the wave at zero.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Image Effects/UnderWaterWave")]

public class UnderWaterWave : ImageEffectBase
{
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_CX = 0.5f;

    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_CY = 0.5f;

    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_Radius = 0.2f;

    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_Amplitude = 0.05f;

    [SerializeField]
    [Range(0.0f, 5f)]
    private float m_LoopingTime = 1f;

    [SerializeField]
    [Range(0.0f, 2.0f)]
    private float m_MaxRadius = 0.8f;


    private void Awake()
    {

        if (shader == null)
        {
            shader = Shader.Find("Image Effects/UnderWaterWave");
        }

    }

    protected override void Start()
    {
        base.Start();
        // Start also sets the camera background to a fixed colour.
        GetComponent<Camera>().backgroundColor = new Color(0f, 0.4f, 0.7f, 1f);
    }
    
    // Called by the camera to apply the image effect
    // エフェクトコール情報
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        // Without a shader the frame is copied unchanged; otherwise the source is bound as
        // _MainTex by hand because Blit gets null.
        if (shader != null)
        {
            material.SetTexture("_MainTex", src);
            material.SetFloat("_CenterX", m_CX);
            material.SetFloat("_CenterY", m_CY);
            material.SetFloat("_Radius", m_Radius);
            material.SetFloat("_Amplitude", m_Amplitude);
            Graphics.Blit(null, dest, material);
        }
        else
        {
            Graphics.Blit(src, dest);
        }
    }

    public void InitShader()
    {
        m_Radius = 0f;
    }

    public void UpdateShader()
    {
        // The radius grows by MaxRadius per LoopingTime seconds and wraps at MaxRadius: with 0.8
        // and 1 second, each 60-frame second adds about 0.0133 per frame.
        m_Radius += Time.deltaTime * m_MaxRadius / m_LoopingTime;
        m_Radius = Mathf.Repeat(m_Radius, m_MaxRadius);
    }
}
