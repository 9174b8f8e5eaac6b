/*
 * Trial-mode showroom screen with three car buttons for trial orders 1 to 3, a detail panel for
 * the chosen car and a map list for its order. OnOpen reads the three car joint IDs, fills the
 * buttons and selects the car matching the incoming TrialModeValue. SelectCar records the order
 * index, highlights its button, starts ChangeCar to rebuild the showroom car and stores the joint
 * ID in CarManager for the race; ChangeCar then refreshes the detail panel and map list. The race
 * start button builds a LobbyToRaceValue from the chosen map.
 */
using System.Collections;
using UnityEngine;
using Revolt3;
using Revolt3.UI;
using MyData.Data;
using Revolt3.Car;
using UISystem.Lobby;

namespace UISystem
{
public class uShowroomTrial : MainUIBase
{
	[SerializeField]
	uTrialModeCarBtn	btnCar_01;
	[SerializeField]
	uTrialModeCarBtn	btnCar_02;
	[SerializeField]
	uTrialModeCarBtn	btnCar_03;
	[SerializeField]
	uCarInfo			carDetail;
	[SerializeField]
	uTrialMapSelect		mapSelect;

	/// <summary>
	/// Starts at -1 so the first SelectCar call never matches and always goes through.
	/// </summary>
	int mCurOrderIndex = -1;


	int mCarJointID_01;
	int mCarJointID_02;
	int mCarJointID_03;

	TrialModeValue	myValue_ ;

	public override eMainUI GetUIType(){	return eMainUI.MU_SHOWROOM_TRIAL;	}


	public override IEnumerator OnOpen( UIValueBase _value )
	{
		// 블라인드
		yield return StartCoroutine( uBlind.Instance.Show_Coroutine() );

		UIMainCar.Ins.SetActiveMyCar( false );

		// Without a passed value, the car last stored for the trial is preselected.
		if( _value != null )
			myValue_ = (TrialModeValue)_value;
		else
			myValue_ = new TrialModeValue( CarManager.Instance.iTrialCarJointID );

		mCarJointID_01 = RV3Tools.GetTrialCarOrderOf(1).CarJointID1;
		mCarJointID_02 = RV3Tools.GetTrialCarOrderOf(2).CarJointID1;
		mCarJointID_03 = RV3Tools.GetTrialCarOrderOf(3).CarJointID1;

		yield return null;


		btnCar_01.Set( mCarJointID_01 );
		btnCar_02.Set( mCarJointID_02 );
		btnCar_03.Set( mCarJointID_03 );

		yield return null;


		// A joint ID matching none of the three cars falls through to order 1.
		if( myValue_.selectedCarJointID == mCarJointID_03 )
			SelectCar( 3 );
		else if( myValue_.selectedCarJointID == mCarJointID_02 )
			SelectCar( 2 );

		else
			SelectCar( 1 );
	}

	bool changeCarComplete_ = false;

	public override IEnumerator OnClose()
	{
		changeCarComplete_ = false;

		GameManager.Instance.IsAutoNewCarOff = false;

		if( uShowroomCar.Instance != null )
		{
			uShowroomCar.Instance.ReleaseCarBody();
		}

		yield return new WaitForEndOfFrame();
		changeCarComplete_ = true;

		while( changeCarComplete_ == false )
			yield return new WaitForEndOfFrame();

		UIMainCar.Ins.SetActiveMyCar( true );
		yield return new WaitForEndOfFrame();

	}


	IEnumerator ChangeCar( int _carJointID, DelegateDefault onFinish=null )
	{
		// 블라인드
		yield return StartCoroutine( uBlind.Instance.Show_Coroutine() );
		GameManager.Instance.ShowLoading( true );

		yield return StartCoroutine( SoundMgr.Instance.LoadBundleUISound( SoundMgr.eUISound.Upgrade ) );
		yield return new WaitForEndOfFrame();

		CarTableData _carTable = GameManager.Instance.UserData.GetCarTable( _carJointID );

		// 예전 차가 날라가고, 새로운 차를 놔두어야 함으로.
		Transform trPrevCar = LobbyManager.Instance.transform.FindChild("UI 3D Showroom Car(Clone)");
		if(trPrevCar != null)
		{
			GameObject.Destroy( trPrevCar.gameObject );
			yield return new WaitForEndOfFrame();
		}

		yield return StartCoroutine( LobbyManager.Instance.LoadShowroomCar( _carTable ) );
		bool _bodyLoading = false;
		// The load callback sets the flag, and the loop below polls it each frame until the body
		// has loaded.
		uShowroomCar.Instance.LoadCarResource( _carTable, delegate()
			{
				_bodyLoading = true;
			} );

		while(_bodyLoading == false)
			yield return new WaitForEndOfFrame();

		yield return StartCoroutine( uShowroomCar.Instance.SetMyCar() );
		yield return new WaitForEndOfFrame();


		uShowroomCar.Instance.PlayAni_AssembleCar( delegate()
			{
			} );

		LobbyManager.Instance.ShowroomUISetting();

		yield return new WaitForEndOfFrame();


		carDetail.Set( _carTable );
		// MakeTrackList reads mCurOrderIndex, which SelectCar set before starting this coroutine.
		MakeTrackList();


		// NGUI 처리.
		GameManager.Instance.ShowLoading( false );
		// 블라인드
		yield return StartCoroutine( uBlind.Instance.Hide_Coroutine() );

		if( onFinish != null  )
			onFinish();
	}

	// 버튼 이벤트.
	public void OnClickBack()
	{
		UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY);
	}

	public void SelectCar( int orderIndex )
	{
		// Re-selecting the current car does nothing, so repeated clicks don't reload it.
		if( mCurOrderIndex == orderIndex )
			return;

		mCurOrderIndex = orderIndex;

		btnCar_01.OnSelected( orderIndex==1 );
		btnCar_02.OnSelected( orderIndex==2 );
		btnCar_03.OnSelected( orderIndex==3 );

		// 차 바꿔주기.
		int _jointID = 0;
		// An index outside 1 to 3 leaves the joint ID at 0.
		if( orderIndex == 1 ) _jointID = mCarJointID_01;
		if( orderIndex == 2 ) _jointID = mCarJointID_02;
		if( orderIndex == 3 ) _jointID = mCarJointID_03;

		// ChangeCar runs over several frames, while the trial car ID below is stored at once.
		StartCoroutine( ChangeCar( _jointID ) );

		// 전역으로 데이터 전달하기.
		// 트라이얼을 선택한 차로 바꿔주기
		SwitchCarToRace( _jointID );
	}

	void SwitchCarToRace(int _carJointID)
	{
		// TRIAL 전용으로 변경
		CarManager.Instance.iTrialCarJointID = _carJointID;
	}

	void MakeTrackList()
	{
		StartCoroutine( mapSelect.SetList( mCurOrderIndex ) );
	}

	public void OnClickRaceStart()
	{
		MoveMainUI();
	}

	void MoveMainUI()
	{
		// Uses the map picked in mapSelect; the start button is only shown once SelectedMapID is
		// set.
		RV3_CampaignModeTable _campaignTable  = DataManager.GetRV3_CampaignModeTable( mapSelect.SelectedMapID );

		// 메인으로 보내주기.
		LobbyToRaceValue _value = new LobbyToRaceValue();
		_value.GameMode_	= eGameMode.TRIAL;
		_value.stageID_ 	= _campaignTable.StageID;
		_value.raceMode_	= ePlayType.Speed;
		// raceMode_ is set to Speed just above, so the track ID comes from TrackIDSpeed.
		if( _value.raceMode_ == ePlayType.Item )
			_value.trackID_ 	= _campaignTable.TrackIDItem;
		else
			_value.trackID_ 	= _campaignTable.TrackIDSpeed;

		UIManager.Instance.OpenMainUI( eMainUI.MU_LOBBY_TO_RACE, _value );
	}
}
}
