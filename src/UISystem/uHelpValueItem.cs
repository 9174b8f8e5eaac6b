/*
 * Lays out a title and a column of text lines from string IDs, stacking each line below the
 * previous one by its measured height.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
	public class uHelpValueItem : MonoBehaviour 
	{
		[SerializeField]
		UILabel			labTitle_;
		[SerializeField]
		UILabel[]		labValue_;

		public void Set ( int _title, int[] _value )
		{
			labTitle_.text = GameManager.GetString ( _title );
			labTitle_.MakePixelPerfect ();

			Vector3		_pos = labValue_[0].cachedTransform.localPosition;
			// For example, a title at y 0 with height 40 puts the first line at -74. Each later
			// line starts 14 below the previous one's bottom, and unused labels are hidden.
			_pos.y = labTitle_.cachedTransform.localPosition.y - labTitle_.height - 34.0f;
			for ( int i = 0; i < labValue_.Length; ++i )
			{
				if ( i < _value.Length )
				{
					labValue_[i].cachedGameObject.SetActive ( true );
					labValue_[i].cachedTransform.localPosition = _pos;
					labValue_[i].text = GameManager.GetString ( _value[i] );
					labValue_[i].MakePixelPerfect ();
					_pos.y = labValue_[i].cachedTransform.localPosition.y - labValue_[i].height - 14.0f;
				}
				else
				{
					labValue_[i].cachedGameObject.SetActive ( false );
				}
			}
		}
	}
}
