/*
 * One of the three car choices on the trial screen: shows the car's icon and name, and on click
 * asks the current uShowroomTrial to select this button's order index.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem
{
public class uTrialModeCarBtn : MonoBehaviour
{
	[SerializeField]
	int mBtnIndex;
	[SerializeField]
	MyUITexture mIconCar;
	[SerializeField]
	MyUITexture mIconCarDisabled;
	[SerializeField]
	UILabel mLabelName;


	void Awake()
	{
		OnSelected(false);
	}

	public void Set( int _carJointID )
	{
		CarTableData _carTableData = GameManager.Instance.UserData.GetCarTable( _carJointID );

		string textureNameWithoutExtention = "Car/CarIcon/" + _carTableData.BodyTable.CarBodyIcon;
		// Both the returned texture, when not null, and the load callback assign the icons, so
		// either path fills them.
		Texture tex = RV3Tools.LoadAssetAsync( textureNameWithoutExtention
			, (_go) =>
		{
			Texture t = _go as Texture;
			mIconCar.mainTexture = t;
			mIconCarDisabled.mainTexture = t;
		}, typeof(Texture) ) as Texture;
		if( tex != null )
		{
			mIconCar.mainTexture = tex;
			mIconCarDisabled.mainTexture = tex;
		}


		// 차 이름.
		mLabelName.text = GameManager.GetString( _carTableData.BodyTable.CarBodyName );
	}

	void OnClick()
	{
		var ui = UIManager.Instance.GetCurMainUI() as uShowroomTrial;
		ui.SelectCar(mBtnIndex);
	}


	public void OnSelected(bool bSelected)
	{
		// The two icons are toggled opposite, so exactly one of them shows.
		mIconCar.enabled = bSelected;
		mIconCarDisabled.enabled = !bSelected;
	}
}
}
