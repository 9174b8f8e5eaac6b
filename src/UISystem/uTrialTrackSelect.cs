/*
 * Map selection for trial mode, plus the value that carries a selected car into the trial screen.
 * uTrialMapSelect fills five uTrialMapItem entries from the trial table row of a car order,
 * selects the first, and shows the race start button only while a map is selected. Clicking an
 * item clears every selection through the parent, marks itself and stores its map ID there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem
{
public class TrialModeValue : UIValueBase 
{
	public int selectedCarJointID;
	public DelegateDefault callback_;

	public TrialModeValue( int _jointID, DelegateDefault _callback = null )
	{
		selectedCarJointID = _jointID;
		callback_ = _callback;
	}
}


public class uTrialMapItem : MonoBehaviour
{
	[SerializeField]
	private MyUITexture mTexMap;
	[SerializeField]
	private UILabel mLabelMapName;
	[SerializeField]
	private GameObject mGoSelected;

	private uTrialMapSelect mParentUI;
	private int mMapID;

	public void Set(int mapID, uTrialMapSelect parentUI)
	{
		mMapID = mapID;
		mParentUI = parentUI;

		// 맵 정보
		RV3_CampaignModeTable _campaignInfo = DataManager.GetRV3_CampaignModeTable(mapID);

		// 맵 이미지
		RV3_TrackTable _trackTable = DataManager.GetRV3_TrackTable( _campaignInfo.TrackIDSpeed );
		string mapImgPath = Constants.PrefabPath.TrackImg + _trackTable.TrackImage;
		// The returned texture is shown at once and the load callback replaces it, then unloads
		// the bundle for that path.
		mTexMap.mainTexture = RV3Tools.LoadAssetAsync( mapImgPath
			, (_go) =>
		{
			Texture tex = _go as Texture;
			mTexMap.mainTexture = tex;
			BundleMgr.UnloadAssetBundle( mapImgPath, true );
		}, typeof(Texture) ) as Texture;

		// 맵 이름
		mLabelMapName.text = GameManager.GetString(_campaignInfo.TrackStringID);


		SetSelection(false);
	}

	public void SetSelection(bool bSelected)
	{
		mGoSelected.SetActive(bSelected);
	}

	public void OnClick()
	{
		// Clicking the item that is already selected is ignored.
		if( mGoSelected.activeInHierarchy )
			return;

		mParentUI.ResetSelection();
		SetSelection(true);
		mParentUI.SelectedMapID = mMapID;
		mParentUI.CheckEnableRaceStart();
	}
}


public class uTrialMapSelect
	: MonoBehaviour
{
	const int ITEM_CNT = 5;

	[SerializeField]
	GameObject				mItemSrc;
	[SerializeField]
	Transform				mtrGrid;
	[SerializeField]
	UIButton mBtnRaceStart;

	List<uTrialMapItem>		mItemList = new List<uTrialMapItem>();

	/// <summary>
	/// -1 means no map is selected, which hides the race start button.
	/// </summary>
	int mSelectedMapID = -1;
	public int SelectedMapID
	{
		get{ return mSelectedMapID; }
		set{ mSelectedMapID = value; }
	}

	void Start()
	{
		mItemSrc.SetActive(false);

		// Runs with no selection yet, so the start button starts hidden.
		CheckEnableRaceStart();
	}

	public IEnumerator SetList(int carOrderIndex)
	{
		// 선택된 카 레벨을 보여준다.
		// 및 선택됨 표시를 한다.


		List<int> listMapID = new List<int>();

		RV3_TrialRaceTable _trialTable = RV3Tools.GetTrialCarOrderOf( carOrderIndex );
		// Zero map IDs are skipped; each of the ITEM_CNT items then reads listMapID[i], so the row
		// needs five nonzero IDs for every index to be in range.
		if( _trialTable.MapID1 != 0 )
			listMapID.Add( _trialTable.MapID1 );
		if( _trialTable.MapID2 != 0 )
			listMapID.Add( _trialTable.MapID2 );
		if( _trialTable.MapID3 != 0 )
			listMapID.Add( _trialTable.MapID3 );
		if( _trialTable.MapID4 != 0 )
			listMapID.Add( _trialTable.MapID4 );
		if( _trialTable.MapID5 != 0 )
			listMapID.Add( _trialTable.MapID5 );


		if(mItemList.Count == 0)
		{
			// The template is active while it is cloned so the clones start active, then it is
			// hidden again.
			mItemSrc.SetActive(true);

			float cellWidth = mtrGrid.GetComponent<MyUIGrid>().cellWidth;
			for(int i=0; i<ITEM_CNT; ++i)
			{
				GameObject goMapItem = GameObject.Instantiate(mItemSrc.gameObject) as GameObject;
				goMapItem.name = "MapItem_" + i.ToString();
				goMapItem.transform.parent	= mtrGrid;
				goMapItem.transform.localScale	= Vector3.one;
				// Items sit side by side; with a cellWidth of 200, item 3 is placed at x = 600.
				goMapItem.transform.localPosition
					= Vector3.right * (float)i * cellWidth;

				uTrialMapItem mapItem = goMapItem.GetComponent<uTrialMapItem>();
				mapItem.Set(listMapID[i], this);

				mItemList.Add(mapItem);

				// One item is built per frame.
				yield return null;
			}
			mItemSrc.SetActive(false);
		}
		else
		{
			// Later calls reuse the five items and only reassign their maps.
			for(int i=0; i<ITEM_CNT; ++i)
			{
				uTrialMapItem mapItem = mItemList[i];
				mapItem.Set(listMapID[i], this);

				yield return null;
			}
		}

		// Selecting the first item sets SelectedMapID to listMapID[0] and shows the start button.
		mItemList[0].OnClick();
		CheckEnableRaceStart();
	}


	public void ResetSelection()
	{
		for(int i=0; i < ITEM_CNT; ++i)
			mItemList[i].SetSelection(false);

		SelectedMapID = -1;
	}

	public void CheckEnableRaceStart()
	{
		if (SelectedMapID < 0)
		{
			mBtnRaceStart.gameObject.SetActive(false);
		}
		else
		{
			mBtnRaceStart.gameObject.SetActive(true);
		}
	}
}
}
