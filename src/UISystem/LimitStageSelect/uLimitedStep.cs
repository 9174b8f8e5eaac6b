/*
 * Shows one step of the limited stage select: the step number, a background colour picked by step,
 * one stage button per consecutive campaign ID starting from the start ID, and the reward car of
 * the first stage. SetStepReward also switches the background shader depending on whether that
 * first stage has been cleared. SetStepBg is called on its own and loads the background texture
 * for the map of the campaign's speed track.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.LimitStageSelect
{
	/// <summary>
	/// limit stage select's step button display
	/// </summary>
	public class uStepItem : MonoBehaviour
	{
		//****************************************************
		//field
		[SerializeField] private UILabel labStepNum_;
		[SerializeField] private UISprite[] stepBg_;

		[SerializeField] private UITexture texBg_;
		[SerializeField] private Shader shaderOn_;
		[SerializeField] private Shader shaderOff_;

		[SerializeField] private UITexture texCar_;

		[SerializeField] private uStageItem[] items_;
		//field
		//****************************************************

		//****************************************************
		//function
		public void Set( int _stepNum, int _startID )
		{
			labStepNum_.text = _stepNum.ToString();

			for( int i=0; i < stepBg_.Length; ++i )
			{
				// Every background sprite of the step gets the same colour.
				stepBg_[i].color = Values.LimitStepBgColor_[Revolt3.Constants.GetIndex( _stepNum - 1, Values.LimitStepBgColor_.Length ) ];
			}

			for( int i=0; i<items_.Length; ++i )
			{
				// Stages are numbered consecutively: with start ID 101 and three items, the
				// buttons show 101, 102 and 103.
				items_[i].Set( _startID + i );
			}

			// 보상차량 적용
			SetStepReward(_startID);
		}

		public void SetStepBg( int _tableID, int _stepNum )
		{
			RV3_CampaignModeTable campaignTable = DataManager.GetRV3_CampaignModeTable( _tableID );
			RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable( campaignTable.TrackIDSpeed );

			texBg_.mainTexture = ResourceManager.Instance.LoadLimitStepBg( trackTable.MapName.ToString(), _stepNum );
		}

		private void SetStepReward(int _startID)
		{
            RV3_CampaignModeTable campaignTable = DataManager.GetRV3_CampaignModeTable(_startID);
			RV3_ItemTable ItemTable = DataManager.GetRV3_ItemTable(campaignTable.ClearRewardFirstIcon1);

			Revolt3.Car.CarTableData carTable = Revolt3.GameManager.Instance.UserData.GetCarTable(ItemTable.CarConnect);
			// The car icon is hidden when the user data has no car table for the reward item's
			// linked car.
			if(carTable == null)
			{
				texCar_.cachedGameObject.SetActive(false);
			}
			else
			{
				BundleMgr.Ins.LoadCarIcon(texCar_, carTable.BodyTable.CarBodyIcon, null, false);
            }

            // A clear state above -1 counts as cleared and gets the "on" shader; -1 gets the "off"
            // shader.
            if ( GameManager.Instance.UserData.GetCampaignClearState( _startID ) > -1 )
            {
                texBg_.shader = shaderOn_;
            }
            else
            {
                texBg_.shader = shaderOff_;
            }
		}

		//function
		//****************************************************
	}
}
