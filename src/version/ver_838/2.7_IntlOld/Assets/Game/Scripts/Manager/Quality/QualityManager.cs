/*
 * Keeps one static instance that builds, once in Awake, a bit mask of quality restrictions from
 * the graphics device and answers per-option queries against it.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; reads made before that Awake see null.
	/// </summary>
	private static QualityManager m_Instance = null;
	public static QualityManager Instance
	{
		get {
			return m_Instance;
		}
	}

	int m_GameQuality = 0;
	public int GameQuality
	{
		get { return m_GameQuality; }
	}

	readonly string m_IntelVendor = "Intel";
	
	/////////////////////////////////////////
	//! MonoBehaviour : UNITY Function State Start 
	/////////////////////////////////////////

	///< Initialize
	void Awake()
	{
		m_Instance = this;		
		CheckQuality();
	}	

	/////////////////////////////////////////
	//* class property
	/////////////////////////////////////////
	///< Game Quality Option
	public bool IsGameOption( eQUALITY_OPTION eOpt )
	{
		// A mask of zero means no restriction, so every query is false.
		if( m_GameQuality.Equals( 0 ) == true ) return false;
		
		// Options are bits: with a mask holding only NOT_USE_ACCELSHADER's bit, asking for any
		// other option ANDs to zero and returns false.
		return ((m_GameQuality & (int)eOpt) != 0)? true : false;
	}

	/////////////////////////////////////////
	//* class method
	/////////////////////////////////////////
	///< Quality Check
	void CheckQuality()
	{
		AddOption( eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST );
		AddOption( eQUALITY_OPTION.NOT_DRAW_OUT_OF_CAMERA );
		AddOption( eQUALITY_OPTION.NOT_USE_MAP_HIGHSHADER );

		// Only OpenGL ES 2 devices get the acceleration shader restriction.
		if( SystemInfo.graphicsDeviceType.Equals( UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2 ) == true )
		{
			AddOption( eQUALITY_OPTION.NOT_USE_ACCELSHADER );
			AddOption( eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER );
			AddOption( eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME );
		}

		// Exact, case-sensitive match on the vendor name reported by the device.
		if( SystemInfo.graphicsDeviceVendor.Equals( m_IntelVendor ) == true )
		{
			AddOption( eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER );
			AddOption( eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME );
		}
	}

	///< Add Option
	void AddOption( eQUALITY_OPTION eOpt )
	{
		int optIdx = (int)eOpt;
		
		if( m_GameQuality.Equals( 0 ) == true || 
			(m_GameQuality & optIdx) == 0 )
		{
			// OR-ing is idempotent, so an Intel ES 2 device adding NOT_USE_CAR_HIGHSHADER twice
			// still sets one bit.
			m_GameQuality |= optIdx;
		}
	}
}
