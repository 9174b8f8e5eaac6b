/*
 * One message row: Set writes the text and stacks the row 60 units higher per index, with depths
 * rising per row, e.g. index 1 gets background depth 10 and label depth 11.
 */
using UnityEngine;


namespace UISystem
{
	public class uTopMsgBox : MonoBehaviour {

		[SerializeField]
		UILabel		labValue_;
		[SerializeField]
		UISprite		bg_;

		void SetPos(int _index)
		{
			transform.localPosition	= new Vector3(0, _index * 60, 0);
			bg_.depth					= (_index + 1) * 5;
			labValue_.depth		= bg_.depth + 1;
		}

		public void SetActive(bool _active)
		{
			gameObject.SetActive(_active);
		}

		public void Set(int _index, string _value)
		{
			labValue_.text	= _value;

			SetPos(_index);
		}
	}
}
