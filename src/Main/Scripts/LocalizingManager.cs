/*
 * Swaps the font and material of UI labels whose font names appear in mListFontToSwitch, using a
 * FontHandler kept as a child of this manager. Awake publishes the instance through the static
 * Instance property. Start clears the list and destroys the object referenced by
 * goFontHandlerChinese. CheckFont is the entry point for labels: it tests the label's font names
 * against the list and, on a match, applies the handler's font and material.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizingManager : MonoBehaviour {
	[SerializeField] GameObject goFontHandlerChinese;
	FontHandler mFontHandler;
	List<string> mListFontToSwitch = new List<string> ();

	private static LocalizingManager mInstance = null;
	public static LocalizingManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	/// <summary>
	/// Returns null while no FontHandler is attached, so callers must null-check before applying
	/// the value.
	/// </summary>
	Font TTFont{
		get{
			if( mFontHandler == null )
				return null;
			return mFontHandler.trueTypeFont;
		}
	}

	Material MatFont{
		get{
			if( mFontHandler == null )
				return null;
			return mFontHandler.matFont;
		}
	}


	void Awake(){
		mInstance = this;


	}

	void Start()
	{
		mListFontToSwitch.Clear ();
	
		GameObject goFontHandler = null;

		if( goFontHandler != null )
		{
			GameObject goChild = Object.Instantiate( goFontHandler ) as GameObject;
			goChild.transform.parent = Instance.transform;
			mFontHandler = goChild.GetComponent<FontHandler>();
		}
		
		UnloadAllFontObj ();
	}

	void UnloadAllFontObj()
	{
		Destroy ( goFontHandlerChinese );

		goFontHandlerChinese = null;
	}

	/// <summary>
	/// Returns true at the first name found in mListFontToSwitch; a null array, or one with no
	/// match, gives false.
	/// </summary>
	bool IsFontHaveToBeSwitched( string[] fontNames )
	{
		if( fontNames != null )
		{
			for( int i = 0; i < fontNames.Length; i++ )
			{
				if( mListFontToSwitch.Contains( fontNames[i] ) )
					return true;
			}
		}
		
		return false;
	}

	void SwitchFont( UILabel label )
	{	
		if( TTFont != null )
			label.trueTypeFont = TTFont;

		if( MatFont != null )
			label.material = MatFont;

		// The 2-unit drop happens only when both font and material are swapped, so a label at y=10
		// ends at y=8. Calling this twice on one label lowers it twice.
		if( TTFont != null && MatFont != null )	// 대륙서체는 키가 좀 커서 좀 내려줌
		{
			Vector3 pos = label.cachedTransform.localPosition;
			pos.y -= 2.0f;
			label.cachedTransform.localPosition = pos;
		}
	}


	/// <summary>
	/// UILabel에 켜졌을 때 대륙서체를 체크하는 함수 
	/// </summary>
	/// <param name="label">Label.</param>
	public void CheckFont( UILabel label )
	{
		// label.trueTypeFont must be non-null here, because its fontNames are read directly.
		if( IsFontHaveToBeSwitched( label.trueTypeFont.fontNames ) )
			SwitchFont( label );
	}
}
