/*
 * Shows up to btn_.Length language buttons, each remembering a language ID, and sends the clicked
 * button's ID through callback_.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
namespace UISystem.Option
{
	public class uLanguageItem : MonoBehaviour
	{
		[SerializeField]
		Btn_NGUIEvent[]		btn_;
		[SerializeField]
		UILabel[]			labBtn_;

		int[]				id_;
		public DelegateInt	callback_;

		void Awake ()
		{
			id_ = new int[ btn_.Length ];
		}

		public void Set ( int _slot, int _id, string _title )
		{
			// Slots past the button count are ignored. id_ is allocated in Awake, so Awake must
			// run before any Set.
			if ( _slot < btn_.Length )
			{
				id_[_slot] = _id;
				labBtn_[_slot].text = _title;
			}
		}

		public void CheckMyLanguage ( int _slot, int _myLanguage )
		{
			SetButton ( btn_[_slot], id_[_slot] == _myLanguage );

			// SetButton always enables the button, so this check must come after it to disable
			// every language except English and Korean.
			if (id_[_slot] == (int)SystemLanguage.English || id_[_slot] == (int)SystemLanguage.Korean)
			{
				btn_[_slot].Enable();
			}
			else
			{
				btn_[_slot].Disable();
			}
		}

		void SetButton ( Btn_NGUIEvent _btn, bool _selected )
		{
			if ( _selected )
			{
				_btn.NormalImg = "BtnSet05_N";
				_btn.PressImg = "BtnSet05_H";
				_btn.DisableImg = "BtnSet_Disable";
			}
			else
			{
				_btn.NormalImg = "BtnSet01_N";
				_btn.PressImg = "BtnSet01_H";
				_btn.DisableImg = "BtnSet_Disable";
			}
			_btn.Enable();
		}

		public void OnClick_Btn1 ()
		{
			callback_ ( id_[0] );
		}

		public void OnClick_Btn2 ()
		{
			callback_ ( id_[1] );
		}
	}
}
