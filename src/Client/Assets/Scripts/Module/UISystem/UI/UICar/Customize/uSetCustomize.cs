/*
 * Customize screen controller that edits the selected car's decal and per-part body colors,
 * previews them on the main car, and sends apply or purchase requests. Awake sets a static
 * Instance, which uSetDecal and uSetParts use to forward clicks here. SelectDecal and SelectPart
 * then update those child panels in turn. SetTable loads the decal, paint and saved color state
 * that uSetParts.Set reads from paint_, so it must run before the parts panel refreshes. reset_
 * tracks whether the working selection differs from the saved car data.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;


namespace UISystem.Customize
{
    public class uSetCustomize : MonoBehaviour
    {
        [SerializeField]
        private uSetDecal setDecal_;
        [SerializeField]
        private uSetParts setParts_;
        [SerializeField]
        private uSetColor setColor_;

        /// <summary>
        /// Working decal slot index. It starts as the car's saved decalSlot and changes with each
        /// decal click.
        /// </summary>
        public int selectDecal_ = 0;
        public int selectPart_ = 0;
        public RV3_CarDecalGroupTable decalGroup_;
        public RV3_CarDecalTable decal_;
        public RV3_CarBodyPaintTable paint_;
        /// <summary>
        /// Working copy of the four part colors for the current decal. SetTable replaces it with a
        /// clone of the saved colors, so edits never touch the saved array.
        /// </summary>
        public int[] partsColor_ = new int[4]; // 파츠별 선택한 색의 인덱스 값 저장.
        /// <summary>
        /// Awake assigns this with no duplicate check, so the most recently awakened instance wins.
        /// </summary>
        public static uSetCustomize Instance;


        /// <summary>
        /// True when the previewed decal or the last chosen color differs from the saved car data.
        /// Init and a successful apply clear it.
        /// </summary>
        public bool reset_ { get; private set; }


        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            Init();
        }


        public void Init()
        {
            setColor_.SetActive(false);

            selectDecal_ = GameManager.Instance.UserData.SelectedCarTableData.decalSlot;
            // SetTable runs before setParts_.Set(true) because that call reads paint_ to decide
            // how many part buttons to show.
            SetTable(false);
            
            setDecal_.SetDecalList();
            setColor_.SetColorList();
            setParts_.Set(true);

            reset_ = false;
        }


        #region --프리뷰 제어--

        public void SelectDecal(int _decalIndex)
        {
            selectDecal_ = _decalIndex;
            // Only the decal slot is compared here, not the colors.
            reset_ = (selectDecal_ == GameManager.Instance.UserData.SelectedCarTableData.decalSlot) ? false : true;

            SoundMgr.PlayUISound(SoundMgr.eUISound.Decal);

            // 프리뷰에 바디 데칼 적용
            Revolt3.UI.UIMainCar.Ins.SetBodyDecal(_decalIndex);

            SetTable(false);
            setColor_.SetActive(false);
            // The parts panel slides open only when the chosen decal is owned; otherwise it
            // closes.
            setParts_.Set(setDecal_.GetDecalBuyInfo(selectDecal_));
        }


        public void SelectPart(int _partIndex)
        {
            // The previous part button is unhighlighted before selectPart_ changes, so only one
            // part stays highlighted.
            setParts_.SetSelect(selectPart_, false);
            selectPart_ = _partIndex;
            setParts_.SetSelect(selectPart_, true);

            setColor_.SetActive(true);
            setColor_.Set(_partIndex);

            // 프리뷰에 바디 페인트 미리보기
            Revolt3.UI.UIMainCar.Ins.SetBodyPaintPreview(_partIndex);
        }


        public void SelectColor(int _colorIndex)
        {
            partsColor_[selectPart_] = _colorIndex;
            // Only this part's color is compared with its saved value, so reset_ reflects the
            // latest change rather than the whole set.
            reset_ = (GameManager.Instance.UserData.SelectedCarTableData.paintInfo[selectDecal_][selectPart_] == _colorIndex) ? false : true;
            
            // 프리뷰에 바디 페인트 적용
            Revolt3.UI.UIMainCar.Ins.SetBodyPaint(selectPart_, _colorIndex);
        }


        public RV3_CarDecalTable GetDecalTable(int _index)
        {
            // Indices 0 and 1 read the group's first and second entries. Every other value,
            // negative included, reads the third.
            if (_index == 0) { return DataManager.GetRV3_CarDecalTable(decalGroup_.Index1); }
            else if (_index == 1) { return DataManager.GetRV3_CarDecalTable(decalGroup_.Index2); }
            else { return DataManager.GetRV3_CarDecalTable(decalGroup_.Index3); }
        }

        private void SetTable(bool _defaultColor)
        {
            // 선택한 차량의 데칼 테이블 셋팅
            decalGroup_ = GameManager.Instance.UserData.SelectedCarTableData.DecalGroupTable;
            decal_ = GetDecalTable(selectDecal_);

            // 페인트 테이블
            // 디폴트 색 선정 Null 이면 큰일남.
            paint_ = DataManager.GetRV3_CarBodyPaintTable(decal_.Color);

            // 저장한 색 사용
            // 리스트 값은 데칼이 바뀔때마다 유지되어야함.
            partsColor_ = (int[])GameManager.Instance.UserData.SelectedCarTableData.paintInfo[selectDecal_].Clone();
            
            // A normal reload sends the part selection back to the first part. A color reset keeps
            // the current part.
            if (_defaultColor == false) {
                selectPart_ = 0;
            }

            // 디폴트 색 셋팅
            if (paint_ != null) {
                // Saved entries of -1 take the paint table default, and _defaultColor makes every
                // part take it. Saved {-1, 5, -1, 2} with defaults {10, 11, 12, 13} becomes {10,
                // 5, 12, 2}. If paint_ is null, the cloned values stay as saved.
                if (_defaultColor == true || partsColor_[0] == -1) { partsColor_[0] = paint_.BodyColor1; }
                if (_defaultColor == true || partsColor_[1] == -1) { partsColor_[1] = paint_.BodyColor2; }
                if (_defaultColor == true || partsColor_[2] == -1) { partsColor_[2] = paint_.BodyColor3; }
                if (_defaultColor == true || partsColor_[3] == -1) { partsColor_[3] = paint_.BodyColor4; }
            }
            setColor_.Set(selectPart_);

            // 프리뷰에 바디 페인트 적용
            Revolt3.UI.UIMainCar.Ins.SetBodyPaint(partsColor_);
        }


        /// <summary>
        /// 플레이어의 데칼슬롯값에 따른 카 정보로 프리뷰 다이얼로그 카를 초기화.
        /// </summary>
        public void ResetCustomize()
        {
            // Only the preview is restored from the saved slot and colors. The working fields and
            // reset_ are left unchanged.
            int index = GameManager.Instance.UserData.SelectedCarTableData.decalSlot;

            // 선택 인덱스에 따른 데칼 및 바디색 적용.
            Revolt3.UI.UIMainCar.Ins.SetBodyDecal(index);
            Revolt3.UI.UIMainCar.Ins.SetBodyPaint(GameManager.Instance.UserData.SelectedCarTableData.paintInfo[index]);
        }


        /// <summary>
        /// 색 초기화 버튼 누를때 호출됨.
        /// </summary>
        public void OnClick_ResetColor()
        {
            // Forces all four colors back to the decal's paint table defaults, keeps the selected
            // part, and marks the state as changed.
            SetTable(true);
            reset_ = true;
        }


        public void OnClick_Apply()
        {
            // Applying an unowned decal does nothing; buying goes through OnClick_Buy.
            if (setDecal_.GetDecalBuyInfo(selectDecal_) == false) {
                return;
            }

            int carID = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
            // Sends the working colors with the car joint ID and decal slot. reset_ is cleared
            // only in the success callback.
            NetworkManager.Instance.SelectDecal(carID, selectDecal_, partsColor_,
                () => {
                    reset_ = false;

                    // 데칼 적용되었습니다 메시지.
                    uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Constants.STR.CustomizeApply_Title, Constants.STR.CustomizeApply_Msg, null);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
                }
            );
        }


        public void OnClick_Buy()
        {
            RV3_CarDecalTable table = GetDecalTable(selectDecal_);

            // Coin and gem prices are checked against the player's balance before the confirmation
            // popup. Any other cost type skips the check.
            if (table.CostType == eCostType.Coin) {
                if (table.CostValue > GameManager.Instance.UserData.Coin) {
                    // 코인 부족
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
                    return;
                }
            }
            else if (table.CostType == eCostType.Gem) {
                if (table.CostValue > GameManager.Instance.UserData.Gem) {
                    // 젬 부족
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
                    return;
                }
            }

            // 구매 확인 팝업
            uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(GameManager.GetString(Constants.STR.BuyIt), eCautionButtonType.CONFIRM_CANCLE, BuyConfirm);
            value.SetMsg(GameManager.GetString(Constants.STR.Customize_Buy_Button));
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);        
        }

        private void BuyConfirm()
        {
            int _jointID = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;


            // The requests are chained: buy the decal, then apply it with the current colors, then
            // Init reloads the whole screen from the car data.
            NetworkManager.Instance.BuyDecal(_jointID, selectDecal_, decalGroup_.ID, 
                () =>
                {
                    NetworkManager.Instance.SelectDecal(_jointID, selectDecal_, partsColor_, () =>
                        {
                            this.Init();
                        });
                });
        }

        #endregion

    }
}
