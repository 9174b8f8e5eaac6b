/*
 * Multiplayer main board panel for the player's selected car. Start writes the titles, subscribes
 * SetCarInfo to the user data's selected-car change event, and shows the current car if one
 * exists. OnDestroy removes the subscription. The click handlers open the car selection popup or
 * the info popup for the selected car.
 */
using UnityEngine;
using UISystem;
using Revolt3;

namespace Revolt3
{
    namespace UI
    {
        namespace Multi
        {
            // 메인 뷰에 넣기 위한 차량정보
            #region [uItemCarInfo_Multi]

            /*
             * 멀티 메인보드 - 유저 차량 
             */
            public class uMainMyCar : MonoBehaviour
            {                
                /// <summary>
                /// MYCAR
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_MyCar = null;

                /// <summary>
                /// CARSELECT
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_CarSelect = null;

                /// <summary>
                /// 차량
                /// </summary>
                [SerializeField]
                public uItemCarInfo_Mode myCar_;

                #region 기본 활성화/비활성화

                /// <summary>
                /// Unsubscribing here keeps the user data event from calling SetCarInfo on a
                /// destroyed panel.
                /// </summary>
                private void OnDestroy()
                {
                    // 안전하려면 사라지기 전에 제거
                    if (GameManager.Instance != null)
                    {
                        // This is reached only when GameManager still exists, because it may
                        // already be gone while the scene is shutting down.
                        GameManager.Instance.UserData.onChangeSelectedMyCar -= SetCarInfo;
                    }
                }

                /// <summary>
                /// Start
                /// </summary>
                void Start()
                {
                    SetTitle();
                    // The subscription is made before the early return below, so a car chosen
                    // later still refreshes the panel even if none was selected at start.
                    GameManager.Instance.UserData.onChangeSelectedMyCar += SetCarInfo;
                    // With no selected car yet, the car view is left unset until the change event
                    // fires.
                    if (GameManager.Instance == null ||
                        GameManager.Instance.UserData == null ||
                        GameManager.Instance.UserData.SelectedCarTableData == null) return;

                    SetCarInfo();
                }

                /// <summary>
                /// UI 세팅 - Title
                /// </summary>
                void SetTitle()
                {
                    Label_Title_MyCar.text = GameManager.GetString(Constants.STR.MYCAR);
                    Label_Title_CarSelect.text = GameManager.GetString(Constants.STR.CARSELECT);
                }
                #endregion

                #region 기본기능

                /// <summary>
                /// 차량 ui 갱신
                /// </summary>
                public void SetCarInfo()
                {
                    // The selected car table is read fresh each time, so each event refresh shows
                    // the latest choice.
                    myCar_.SetCar(GameManager.Instance.UserData.SelectedCarTableData);
                }
                #endregion

                #region UI 동작

                /// <summary>
                /// 차량 선택 창 열기
                /// </summary>
                public void OnClick_SelectCar()
                {
                    // The car selection popup opens with no value.
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO, null);
                }

                /// 차량 정보 표시 창 열기
                public void OnClick_CarInfo()
                {
                    // The info popup gets the selected car table at click time.
                    uPopupCargo_Info.Value _value = new uPopupCargo_Info.Value(GameManager.Instance.UserData.SelectedCarTableData);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, _value);
                }
                #endregion
            }

            #endregion

        }
    }
}
