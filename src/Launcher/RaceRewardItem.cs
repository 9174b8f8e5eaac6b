/*
 * Builds one flippable race reward card and its parts. Main takes a reward type, table index and
 * count, colors both faces, and chooses the content: item rows whose material type is not Piece go
 * to Item, Piece rows go to Car, and any non-Item reward type goes to CostInfo. BackBG tints a
 * face by card type and chooses between two shadow objects. A flip runs in two halves:
 * StartTweenRotation shows the starting face and plays the first rotation, EndFTweenRotation then
 * swaps faces and plays the second, and EndBTweenRotation runs the finish callback. When a card is
 * selected, Car stores the shown count in user data, and that stored value is what the progress
 * text reads back.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace Revolt3.UI.Card
{
    /// <summary>
    /// Colors one card face from a card type and shows one of two shadow objects.
    /// </summary>
    public class BackBG : MonoBehaviour
    {
        /// <summary>
        /// UI shows the first shadow object; RACE, or any other value, shows the second.
        /// </summary>
        public enum eSHADOW_TYPE : int
        {
            UI = 0,
            RACE,
        }
        private eTYPE Type_;
        private eSHADOW_TYPE ShadowType_;

        public UISprite         Sprite_OutLine;
        public UISprite[]       Sprite_Gradation;
        /// <summary>
        /// Slot 0 is the UI shadow and slot 1 the race shadow; empty slots are skipped by Set.
        /// </summary>
        public GameObject[]     goShadow    = new GameObject[2];
        public UISprite[]       Sprite_BG   = new UISprite[4];

        /// <summary>
        /// The card type is cast to an int and used as an index into CardBackBG and
        /// CardBackOutLineBG, so every eTYPE value passed here needs an entry in both color tables.
        /// </summary>
        public void Set(eTYPE _Type, eSHADOW_TYPE _ShadowType)
        {
            Type_ = _Type;
            ShadowType_ = _ShadowType;
            if (ShadowType_ == eSHADOW_TYPE.UI)
            {
                if (goShadow[0]) goShadow[0].SetActive(true);
                if (goShadow[1]) goShadow[1].SetActive(false);
            }
            else
            {
                if (goShadow[0]) goShadow[0].SetActive(false);
                if (goShadow[1]) goShadow[1].SetActive(true);
            }

            // Walks exactly four slots to match the default array size, so a Sprite_BG with fewer
            // than four entries would throw here.
            for (int j = 0; j < 4; ++j)
                if (Sprite_BG[j]) Sprite_BG[j].color = Constants.Col.CardBackBG[(int)Type_];
            
            if(Sprite_OutLine)
                Sprite_OutLine.color = Constants.Col.CardBackOutLineBG[(int)Type_];

            // Bg Color
            if (Type_ == eTYPE.Premium)
                SetGradationColor(Values.premiumCardColor_);
            else if (Type_ == eTYPE.Vip)
                SetGradationColor(Values.vipCardColor_);
            else
                SetGradationColor(Values.normalCardColor_);
        }

        /// <summary>
        /// Gives every gradation sprite the same color and returns at once when the array is empty.
        /// </summary>
        private void SetGradationColor(Color _color)
        {
            if (Sprite_Gradation.Length < 1)
                return;
            for (int i = 0; i < Sprite_Gradation.Length; i++)
            {
                Sprite_Gradation[i].color = _color;
            }
        }
    }

    /// <summary>
    /// Shows a car-piece reward: class icon, localized car name, received count, and a progress
    /// text that compares held pieces with the amount needed.
    /// </summary>
    public class Car : MonoBehaviour
    {
        [SerializeField]
        private UISprite Sprite_Rank;
        [SerializeField]
        private UILabel Label_Name;
        [SerializeField]
        private UILabel Label_Count;
        [SerializeField]
        private UILabel Label_Piece;
        [SerializeField]
        private TweenPosition Tween_Name;
        [SerializeField]
        private UITexture Tex_Icon;
        [SerializeField]
        private UISystem.uAlignCenter centerCount_;

        private RV3_ItemTable ItemTable;
        private Revolt3.Car.CarTableData CarData;

        /// <summary>
        /// Each UIPanel found under this object gets a depth one above the parent panel's depth
        /// plus its list position. For example, a parent depth of 10 gives 11, 12 and so on, which
        /// draws them above that panel.
        /// </summary>
        public void Start()
        {
            UIPanel mine = GetComponentInParent<UIPanel>();
            UIPanel[] childs = GetComponentsInChildren<UIPanel>();
            for(int i = 0; i < childs.Length; i++)
            {
                childs[i].depth = mine.depth + 1 + i;
            }
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Takes a table row from the caller and always passes false for selection, so this
        /// overload never stores the count as the old count.
        /// </summary>
        public bool Set(RV3_ItemTable _ItemTable, int _Count)
        {
            ItemTable = _ItemTable;
            return Set(_Count, false);
        }

        /// <summary>
        /// Looks up the row by index. If the row is missing, it hides the card, logs the ID and
        /// returns false without changing any labels.
        /// </summary>
        public bool Set(int _TableIndex, int _Count, bool _Select)
        {
            ItemTable = DataManager.GetRV3_ItemTable(_TableIndex);
            if(ItemTable == null)
            {
                this.gameObject.SetActive(false);
                Debug.LogError("Not Find ItemTable : ID = " + _TableIndex);
                return false;
            }
            return Set(_Count, _Select);
        }

        /// <summary>
        /// Relies on ItemTable having been set by one of the public overloads.
        /// </summary>
        private bool Set(int _Count, bool _Select)
        {
            this.gameObject.SetActive(true);
            // On selection the count is stored before it is read back on the next line. For
            // example, Set(id, 7, true) makes the progress text show 7 held against the amount
            // needed.
            if (_Select)
            {
                GameManager.Instance.UserData.SetOldInvenCount(ItemTable.ID, _Count);
            }
            int _OldCount = GameManager.Instance.UserData.GetOldInvenCount(ItemTable.ID);
            CarData = GameManager.Instance.UserData.GetCarTable(ItemTable.CarConnect);
            // For an owned car, progress targets the upgrade value until the upgrade level reaches
            // 2, and then shows Max. For a car not yet owned, progress targets the kit count
            // needed for the body.
            if (GameManager.Instance.UserData.CheckHaveCar(new int[] { ItemTable.CarConnect }))
            {
                int _Level = GameManager.Instance.UserData.GetUpgradeLevel(CarData, false);
                if (_Level < 2)
                    Label_Piece.text = string.Format(Constants.STR.CompareValue, _OldCount, CarData.UpgradeTable.CarUpgradeValue);
                else
                    Label_Piece.text = Constants.STR.Max;
            }
            else
            {
                Label_Piece.text = string.Format(Constants.STR.CompareValue, _OldCount, CarData.BodyTable.CarKitValue);
            }
            Sprite_Rank.spriteName = Constants.GetCarClassIcon(CarData);
            Label_Name.text = GameManager.GetString(CarData.BodyTable.CarBodyName);
            // "###,##0" always prints at least one digit and groups thousands, so 0 gives "0" and
            // 12345 gives "12,345".
            Label_Count.text = _Count.ToString("###,##0");
            // Called before the width is read for the scroll tween below.
            Label_Name.MakePixelPerfect();

            if (Tween_Name != null)
            {
                // The end x is the negated sum of the start x and the label width. For example,
                // from.x 100 and width 300 give to.x -400, so the name scrolls left by its own
                // width plus its start offset. The tween then restarts from the beginning.
                Tween_Name.to.x = (Tween_Name.from.x + Label_Name.width) * -1;
                Tween_Name.ResetToBeginning();
                Tween_Name.PlayForward();
            }
            // The icon texture is loaded through the bundle manager into Tex_Icon.
            BundleMgr.Ins.LoadCarIcon(Tex_Icon, CarData.BodyTable.CarBodyIcon, null, false);
            return true;
        }
    }

    /// <summary>
    /// Shows a non-car material reward: name, count, icon, and a row of grade stars that
    /// centerStars_ centers.
    /// </summary>
    public class Item : MonoBehaviour
    {
        [SerializeField]
        private UILabel Label_Name;
        [SerializeField]
        private UILabel Label_Count;
        [SerializeField]
        private UISprite Sprite_Icon;
        [SerializeField]
        private UISystem.uAlignCenter centerStars_;
        [SerializeField]
        private UISystem.uAlignCenter centerCount_;

        private RV3_ItemTable ItemTable;
        private int count_;
        [SerializeField]
        private UIWidget[] stars_ = new UIWidget[5];

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void Set(RV3_ItemTable _Table, int _Count)
        {
            // The object is activated before the null check, so a null table leaves it hidden.
            this.gameObject.SetActive(true);
            ItemTable = _Table;
            count_ = _Count;
            if (ItemTable == null)
            {
                this.gameObject.SetActive(false);
                return;
            }

            Label_Name.text = GameManager.GetString(ItemTable.MaterialName);
            Label_Count.text = _Count.ToString("###,##0");
            // MaterialGrade is 1-based. Grade 3 gives index 2, so stars 1 and 2 are shown, stars
            // from 3 up are hidden, and star 0 is never touched by the loop. The grade must lie
            // between 1 and stars_.Length, or the index lookup throws.
            int _grade = ItemTable.MaterialGrade - 1;
            // The last visible star is set as the centering end before centerStars_.Set() lays out
            // the row.
            centerStars_.lastWidget_ = stars_[_grade];
            for (int i = 1; i < stars_.Length; i++)
            {
                if(i > _grade)
                    stars_[i].cachedGameObject.SetActive(false);
                else
                    stars_[i].cachedGameObject.SetActive(true);
            }
            centerStars_.Set();
            Sprite_Icon.spriteName = ItemTable.MaterialIcon;
            Sprite_Icon.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Drives one reward card: its content, both faces, the click effect and the two-step flip.
    /// </summary>
    public class Main : MonoBehaviour
    {
        [SerializeField]
        protected BackBG Back;

        [SerializeField]
        protected BackBG Front;

        [SerializeField]
        private Car CarInfo;

        [SerializeField]
        private Item ItemInfo;

        [SerializeField]
        private uCostReward CostInfo;

        [SerializeField]
        private MyUIButton Btn;

        [SerializeField]
        private MyTweenAni EF;

        [SerializeField]
        private GameObject ClickEF;

        /// <summary>
        /// Cached by the public Set so that the parameterless Set, called again from VisibleFront,
        /// can rebuild the content.
        /// </summary>
        private eRewardType Type_;
        private int Index_;
        private int Count_;
        private EventDelegate.Callback OnFinish;

        [SerializeField]
        private TweenRotation FTweenRot_;
        [SerializeField]
        private TweenRotation BTweenRot_;

        /// <summary>
        /// IsFrontRotation_ means the flip goes from back to front. IsStartRotation_ is true only
        /// between starting a flip and the end of its first half.
        /// </summary>
        private bool IsFrontRotation_;
        private bool IsStartRotation_;
        private float Duration_ = 0.5f;

        /// <summary>
        /// Set by EnableBtn(true) and used up by the next VisibleFront, which passes it on as the
        /// selection flag so the count is stored only once.
        /// </summary>
        private bool isSelectAni = false;

        /// <summary>
        /// Turns button input and the highlight effect on or off together, and also arms the
        /// one-shot selection described above.
        /// </summary>
        public void EnableBtn(bool _IsEnable)
        {
            if (Btn)
                Btn.enabled = _IsEnable;

            if (_IsEnable)
            {
                isSelectAni = true;

                if (EF)
                    EF.SetActive(true);
            }
            else
            {
                if (EF)
                    EF.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the click effect, caches the reward, colors both faces as Standard with the race
        /// shadow, and builds the content. It returns true even when building the content fails.
        /// </summary>
        public bool Set(eRewardType _Type, int _Index, int _Count)
        {
            if ( ClickEF ) ClickEF.SetActive(false);

            Type_ = _Type;
            Index_ = _Index;
            Count_ = _Count;

            Back.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.RACE );
            Front.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.RACE );

            Set();
            return true;
        }

        /// <summary>
        /// Returns false only when the item row is missing or Car.Set fails; in the missing-row
        /// case the whole card is also hidden.
        /// </summary>
        public bool Set(bool _Select = false)
        {
            bool ret = true;

            if(Type_ == eRewardType.Item)
            {
                RV3_ItemTable ItemTable = DataManager.GetRV3_ItemTable(Index_);
                if(ItemTable == null)
                {
                    Debug.LogError("Not Find ItemTable : ID = " + Index_);
                    this.gameObject.SetActive(false);
                    return false;
                }
                // Material rows of type Piece are shown as car pieces through Car; every other
                // material type uses Item.
                if(ItemTable.MaterialType != eMaterialType.Piece)
                {
                    CarInfo.Hide();
                    ItemInfo.Set(ItemTable, Count_);
                }
                else
                {
                    ItemInfo.Hide();
                    if (!CarInfo.Set(Index_, Count_, _Select))
                        ret = false;
                }
                CostInfo.Hide();
            }
            else
            {
                // Any reward type other than Item, such as currencies, is shown by the cost widget
                // alone.
                CarInfo.Hide();
                ItemInfo.Hide();
                CostInfo.Set(Type_, Count_);
            }

            return ret;
        }

        public void VisibleBack()
        {
            Back.gameObject.SetActive(true);
            Front.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each time the front is shown, the content is rebuilt and any pending selection is
        /// applied once.
        /// </summary>
        public void VisibleFront()
        {
            Back.gameObject.SetActive(false);
            Front.gameObject.SetActive(true);
            Set(isSelectAni);

            if (isSelectAni)
            {
                isSelectAni = false;
            }
        }

        public void OnClick_Select()
        {
            if (ClickEF)
                ClickEF.SetActive(true);
            // Invoke looks the method up by its name string, so the string must match the method
            // below exactly; the effect is hidden 0.5 seconds later.
            Invoke("DisibleClickEF", 0.5f);

            SoundMgr.PlayUISound(SoundMgr.eUISound.End_Card);
        }

        private void DisibleClickEF()
        {
            if (ClickEF)
                ClickEF.SetActive(false);
        }

        /// <summary>
        /// Plays only the first half of the flip. With _IsFrontRotation true, the back is shown
        /// first and the front appears at the midpoint; with false it is the reverse.
        /// </summary>
        public void StartTweenRotation(float _Duration, bool _IsFrontRotation, EventDelegate.Callback _Finish = null)
        {
            Duration_ = _Duration;
            OnFinish = _Finish;

            IsFrontRotation_ = _IsFrontRotation;
            if (IsFrontRotation_)
                VisibleBack();
            else
                VisibleFront();

            IsStartRotation_ = true;
            FTweenRot_.duration = _Duration;
            FTweenRot_.ResetToBeginning();
            FTweenRot_.PlayForward();
        }

        /// <summary>
        /// While IsStartRotation_ is set, this call is the midpoint: it swaps faces and plays the
        /// back tween. Any later call skips straight to the finish callback.
        /// </summary>
        public void EndFTweenRotation()
        {
            if (IsStartRotation_)
            {
                IsStartRotation_ = false;
                if (IsFrontRotation_)
                    VisibleFront();
                else
                    VisibleBack();

                // The second half reuses the first half's duration, so both halves take the time
                // passed to StartTweenRotation.
                BTweenRot_.duration = FTweenRot_.duration;
                BTweenRot_.ResetToBeginning();
                BTweenRot_.PlayForward();
            }
            else
            {
                if (OnFinish != null)
                    OnFinish();
            }
        }

        /// <summary>
        /// OnFinish is not cleared here, so every call runs the same callback again.
        /// </summary>
        public void EndBTweenRotation()
        {
            if (OnFinish != null)
                OnFinish();
        }
    }
}
