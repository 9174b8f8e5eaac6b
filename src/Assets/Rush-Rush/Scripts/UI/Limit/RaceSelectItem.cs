/*
 * Represents one limit race group in a selection list. Set checks whether the user owns any of the
 * group's entry cars to decide if the group is open, then shows either its clear percentage or a
 * lock. A click opens the stage selection popup for an open group, or the group car popup for a
 * locked one. Set must run before SetSelect's partner clicks, because the click handlers pass the
 * stored table on.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using MyData.Data;
using MyData;

namespace Revolt3
{
    namespace UI
    {
        namespace Limit
        {
            //==================================================
            public class RaceSelectItem : MonoBehaviour                
            {
                [SerializeField]
                UILabel Label_RaceName = null;
                [SerializeField]
                UILabel Label_BattingAverage = null;
                [SerializeField]
                MyUITexture Tex_Icon = null;
                [SerializeField]
                MyUITexture Tex_Icon_Gray = null;
                [SerializeField]
                UISprite box_ = null;
                [SerializeField]
                GameObject objSelect_ = null;
                /// <summary>
                /// Box tint used when the item is not selected; selection switches the box to white
                /// instead.
                /// </summary>
                [SerializeField]
                Color boxColor_;
                [SerializeField]
                GameObject objInfo_;
                [SerializeField]
                GameObject objLock_;
                
                //--------------------------------------------------
                public bool IsOpen {get; private set;}
                //--------------------------------------------------
                public int ClearStageCount { get; private set; }   
                //--------------------------------------------------
                RV3_LimitGroupTable Table_ = null;
                /// <summary>
                /// Number of cleared stages counted during Set; ClearStageCount holds the
                /// percentage derived from it.
                /// </summary>
                int ClearCount_ = 0;

                //--------------------------------------------------
                public void Set(RV3_LimitGroupTable _Table)
                {                    
                    // The table is kept so the click handlers can hand it to the popups.
                    Table_ = _Table;
                    Label_RaceName.text = GameManager.GetString(Table_.GroupString);

                    IsOpen = false;
                    
                    // The group opens when CheckHaveCar accepts the six entry cars listed in the
                    // table. Otherwise IsOpen stays false from the reset above.
                    if (GameManager.Instance.UserData.CheckHaveCar(Table_.EnterCar1, Table_.EnterCar2, Table_.EnterCar3, Table_.EnterCar4, Table_.EnterCar5, Table_.EnterCar6))
                        IsOpen = true;

                    // Both counters reset on every Set, so a reused item never carries over the
                    // previous group's progress.
                    ClearCount_ = 0;
                    ClearStageCount = 0;

                    if(IsOpen)
                    {
                        objInfo_.SetActive(true);
                        objLock_.SetActive(false);

                        // Open groups set only the color icon; the gray icon is loaded only in the
                        // locked branch.
                        Tex_Icon.mainTexture = ResourceManager.Instance.LoadLimitIcon(Table_.GroupImg);

                        // Stage IDs are consecutive from StartID, and one stage is checked per
                        // index up to MaxStageCount. A clear state of exactly 1 counts as cleared.
                        for (int  i = 0; i < Constants.Limit.MaxStageCount; ++i)
                        {
                            if (GameManager.Instance.UserData.GetCampaignClearState(Table_.StartID + i) == 1)
                                ClearCount_++;
                        }

                        // Integer math truncates the percentage. For example, 3 of 8 stages gives
                        // 300 / 8 = 37, not 37.5.
                        ClearStageCount = (ClearCount_ * 100) / Constants.Limit.MaxStageCount;
                        Label_BattingAverage.text = string.Format(GameManager.GetString(Constants.STR.BattingAverage), ClearStageCount.ToString("0"));
                    }
                    else
                    {
                        objInfo_.SetActive(false);
                        objLock_.SetActive(true);

                        // A locked group puts the same texture on both the normal and gray icon
                        // widgets.
                        Texture _AddTexture = ResourceManager.Instance.LoadLimitIcon(Table_.GroupImg);
                        Tex_Icon.mainTexture = _AddTexture;
                        Tex_Icon_Gray.mainTexture = _AddTexture;
                    }
                }
                
                //--------------------------------------------------
                public void SetSelect(bool _select)
                {
                    // The selected item uses the white color and shows the selection marker. An
                    // unselected item goes back to the inspector box color.
                    if (_select)
                        box_.color = Values.white_;
                    else
                        box_.color = boxColor_;


                    objSelect_.SetActive(_select);
                }
                //--------------------------------------------------
                public void OnClick_Select()
                {
                    // A locked group cannot open stage selection. Its click shows the group car
                    // list instead, so the player can see which cars unlock it.
                    if(IsOpen == false)
                    {
                        OnClick_GroupCar();
                        return;
                    }

                    UISystem.uLimit_StageSelect.Value _Value = new UISystem.uLimit_StageSelect.Value(Table_);
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, _Value);
                }
                
                //--------------------------------------------------
                public void OnClick_GroupCar()
                {
                    UISystem.uLimit_GroupCar.Value _Value = new UISystem.uLimit_GroupCar.Value(Table_);
                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_GROUP_CAR, _Value);
                }
                
            }
        }
    }
}
