/*
 * Turns the race HUD's touch controls into virtual input. Button and press handlers send named
 * inputs to CrossPlatformInputManager as button down/up, drag events and axis changes, while the
 * steering wheel and slider expose their live angle and distance through read-only properties.
 * Start links the local player's nitro gauge and flip-state callbacks to SetNitroButtonState and
 * SetFlipButtonState. Reset then lays out the controls for the chosen control type, releases
 * steering and brake, and syncs the auto-race toggle. Requests to enable auto-race pass through
 * AutoRaceCheck, which can refuse them with a fading message.
 */
#define NO_DEBUG

using Revolt3.Library;
using Revolt3.Library.Input;
using Revolt3.Race.Item;
using System;
using UnityEngine;

namespace Revolt3.UI.Stage
{
    using MyData.Data;

    /// <summary>
    /// Each public handler below ends in CrossPlatformInputManager calls keyed by Constants.Input
    /// names, so code that reads those inputs sees the touch buttons as ordinary input.
    /// </summary>
    public class GamePadHandler : UIHandler
    {
        /// <summary>
        /// Left and right accelerate buttons. NGUI_OnRelease_Accel reads both states, so accel
        /// stays held while either is still pressed. AutoAccelHandling presses or releases both
        /// together.
        /// </summary>
        [SerializeField]
        UIButton        NGUI_accelButton_L;
        [SerializeField]
        UIButton        NGUI_accelButton_R;

        [SerializeField]
        UIButton        NGUI_RaceItemButton;
        [SerializeField]
        UIButton        NGUI_nitroButton;
        [SerializeField]
        UIButton        NGUI_FlipButton;

        /// <summary>
        /// Fade tweens on the two accel buttons. EnableTweenAlphaAccel pins their alpha to 1 before
        /// disabling them.
        /// </summary>
        [SerializeField]
        TweenAlpha      NGUI_tweenAlphaAccel_L;
        [SerializeField]
        TweenAlpha      NGUI_tweenAlphaAccel_R;

        /// <summary>
        /// Tween and label for the message AutoRaceBtn shows when auto-race is refused;
        /// FinishedAutoRaceDesc hides the label again.
        /// </summary>
        [SerializeField]
        TweenAlpha      NGUI_tweenAlphaAutoRaceDesc;
        [SerializeField]
        UILabel         Label_AutoRaceDesc;

        /// <summary>
        /// SetNitroButtonState swaps this background sprite name. The active state of
        /// EF_nitroButton decides whether that swap happens at all.
        /// </summary>
        [SerializeField]
        UISprite        icon_nitroBG;
        [SerializeField]
        GameObject      EF_nitroButton;
        [SerializeField]
        GameObject      EF_RaceItemButton;
        /// <summary>
        /// SetRaceItemButtonState stops this animation when a concrete item icon is set, and
        /// PlayRaceItemIconAni restarts it.
        /// </summary>
        [SerializeField]
        UISpriteAnimation RaceItem_IconAni;
        [SerializeField]
        UISprite        RaceItem_Icon;

        /// <summary>
        /// ResetControl shows this lock when AutoRaceCheck does not return OK; in WGP mode it hides
        /// the lock's parent object instead.
        /// </summary>
        [SerializeField]
        GameObject      objAutoLock;

        [SerializeField]
        UISystem.uBarToggle toggle_AutoRace;

        /// <summary>
        /// Set only once LinkDelegate finds a local player with a Nitro object, so calls made
        /// before then keep retrying.
        /// </summary>
        bool InitLinked = false;

        #region - Handling -
        [SerializeField]
        Transform AnchorL;
        [SerializeField]
        Transform AnchorR;

        /// <summary>
        /// Only the ButtonC and ButtonD layouts in ResetControl show this container; every other
        /// branch, and replay mode, hides it.
        /// </summary>
        [SerializeField]
        GameObject HandlingPanelAll;
        /// <summary>
        /// Wheel and Wheel_Flip activate the wheel, Sliding activates the slider, and every other
        /// layout hides both.
        /// </summary>
        [SerializeField]
        MyUIDragRotationView HandlingWheel;
        [SerializeField]
        HandlingCarSliding HandlingSlide;
        /// <summary>
        /// ResetControl shows, hides and moves these steering and pedal buttons per control type.
        /// In layouts ButtonA, ButtonB and ButtonB_Flip it also resizes the BoxCollider of
        /// TF_LiftBtn and TF_RightBtn.
        /// </summary>
        [SerializeField]
        Transform TF_LiftBtn;
        [SerializeField]
        Transform TF_RightBtn;
        [SerializeField]
        Transform TF_AccBtn_L;
        [SerializeField]
        Transform TF_AccBtn_R;
        [SerializeField]
        Transform TF_BreakBtn_L;
        [SerializeField]
        Transform TF_BreakBtn_R;

        [SerializeField]
        Transform TF_PauseButton;
        [SerializeField]
        Transform TF_CameraButton;

        /// <summary>
        /// Current wheel angle, read from the wheel component on each access. Start gives that
        /// component its LimitedAngle from the global weight table.
        /// </summary>
        public float HandlingWheelAngle
        {
            get { return HandlingWheel.CurrentAngle; }
        }

        public bool PressedHandlingWheel
        {
            get { return HandlingWheel.pressed; }
        }

        /// <summary>
        /// Slider distance and press state are read straight from the slider each time, so they
        /// reflect the live drag rather than a cached value.
        /// </summary>
        public float HandlingSlideDistance
        {
            get { return HandlingSlide.CurrentDistance; }
        }

        public bool PressedHandlingSlide
        {
            get { return HandlingSlide.pressed; }
        }

        /// <summary>
        /// Collider sizes for the steering buttons. The ButtonA layout uses SteerSize1 with a zero
        /// center; ButtonB and ButtonB_Flip use SteerSize3 with SteerCenter3.
        /// </summary>
        Vector3 SteerSize1 = new Vector3(600, 160, 0);
        Vector3 SteerSize2 = new Vector3(400, 140, 0);
        Vector3 SteerSize3 = new Vector3(350, 300, 0);
        Vector3 SteerCenter3 = new Vector3(-70, 0, 0);
        Vector3 AccSize1 = new Vector3(190, 150, 0);
        #endregion

        // Use this for initialization
        void Start()
        {
            // LinkDelegate runs before Reset. Whatever the nitro link does on registration
            // therefore happens first, and Reset's SetNitroButtonState(0) and button states are
            // applied after it.
            LinkDelegate();
            Reset();
            // Zero means no pending auto-flip deadline; Update and SetFlipButtonState both treat
            // that value as idle.
            autoFlipTimer = 0;

            // Seconds added to Time.time when auto-flip is armed; this replaces the field's
            // default of 1.
            autoFlipTime = DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.AutoFlipTime).Value;

            // Maximum angle handed to the wheel, taken from the same global weight table.
            HandlingWheel.LimitedAngle = DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.WheelControlMaxAngleView).Value;
        }

        /// <summary>
        /// Starts at -1 so that the first SetNitroButtonState call, including Reset's 0, differs
        /// from it and is applied.
        /// </summary>
        float nitroRate = -1;
        float autoFlipTime = 1;
        float autoFlipTimer;

        #region - UI State controller -
        /// <summary>
        /// GetRaceItemIcon indexes these sprite names by the integer value of Race.Item.Base.TYPE,
        /// so their order must follow that enum. A type whose value falls outside the array gets an
        /// empty name.
        /// </summary>
        readonly string[] iconList = {
        "icon_niro_100",
        "icon_fireworks_100",
        "icon_waterbomb_100",
        "icon_star_100",
        "icon_powerrocket_100",
        "icon_shockwave_100",
        "icon_electropulse_100",
        "icon_icebullet_100",
        "icon_shockwave_100",
        "icon_butter_100",
        "icon_shield_100",
        "icon_superbooster_100",
        "icon_nitro_100"
        };
        #endregion

        void Update()
        {
            // Runs only while a deadline is armed. Once Time.time passes the deadline the timer is
            // cleared, so this branch fires once per arming. Example: armed at Time.time 10 with
            // autoFlipTime 1, it runs on the first frame after 11.
            if ((autoFlipTimer != 0) &&
                (autoFlipTimer < Time.time))
            {
                autoFlipTimer = 0;

                if (NGUI_FlipButton.gameObject.activeInHierarchy)
                {
                }
            }
        }

        #region - Functions -

        #region - NGUI Button Functions -
        /// <summary>
        /// Track which steering arrows are held. Releasing one arrow while the other is still down
        /// then switches direction instead of centering.
        /// </summary>
        bool OnButtonLeft_ = false;
        bool OnButtonRight_ = false;
        /// <summary>
        /// The left arrow sends direction -1 and the right arrow sends 1 to
        /// OnPointerDownOfDirctionArrow, after marking its own flag.
        /// </summary>
        public void NGUI_OnPointerDownLeft()
        {
            OnButtonLeft_ = true;
            OnPointerDownOfDirctionArrow(-1);
        }

        public void NGUI_OnPointerDownRight()
        {
            OnButtonRight_ = true;
            OnPointerDownOfDirctionArrow(1);
        }
        #endregion

        #region - On Click Functions -
        /// <summary>
        /// Camera, pause, auto-race, nitro, item and flip are one-shot taps. Each goes through
        /// OnClick, which sends down and up in the same call.
        /// </summary>
        public void NGUI_OnClick_Cam()
        {
            OnClick(Constants.Input.Camera);
        }

        public void OnClick_Pause()
        {
            OnClick(Constants.Input.Cancel);
        }

        public void OnClick_AutoRace()
        {
            OnClick(Constants.Input.AutoRace);
        }

        public void NGUI_OnClick_Nitro()
        {
            OnClick(Constants.Input.Nitro);
        }

        public void NGUI_OnClick_RaceItem()
        {
            OnClick(Constants.Input.RaceItem);
        }
        public void NGUI_OnClick_Flip()
        {
            OnClick(Constants.Input.Flip);
        }

        /// <summary>
        /// A press sets both the button and the axis, so code reading either the Accel button state
        /// or the Accel axis sees the pedal held.
        /// </summary>
        public void NGUI_OnPress_Accel()
        {
            OnPointerDown(Constants.Input.Accel);
            CrossPlatformInputManager.SetAxisPositive(Constants.Input.Accel);
        }

        public void NGUI_OnPress_Brake()
        {
            OnPointerDown(Constants.Input.Brake);
            CrossPlatformInputManager.SetAxisPositive(Constants.Input.Brake);
        }
        /// <summary>
        /// If either accel button is still in the Pressed state, this returns early and leaves the
        /// button and axis held. Only the release that leaves neither pressed zeroes them.
        /// </summary>
        public void NGUI_OnRelease_Accel()
        {
            Debug.Log("NGUI_OnRelease_Accel, " + NGUI_accelButton_L.state + ", " + NGUI_accelButton_R.state);
            if ((NGUI_accelButton_L.state == UIButtonColor.State.Pressed) ||
                (NGUI_accelButton_R.state == UIButtonColor.State.Pressed))
            {
                return;
            }

            OnPointerUp(Constants.Input.Accel);
            CrossPlatformInputManager.SetAxisZero(Constants.Input.Accel);
        }

        /// <summary>
        /// Brake releases without checking the other brake button. Reset also calls this to clear
        /// brake input.
        /// </summary>
        public void NGUI_OnRelease_Brake()
        {
            OnPointerUp(Constants.Input.Brake);
            CrossPlatformInputManager.SetAxisZero(Constants.Input.Brake);
        }
        /// <summary>
        /// Drag-out only reports the drag event; the axis is left as it is until a release handler
        /// runs.
        /// </summary>
        public void NGUI_OnDragOut_Accel()
        {
            OnPointerDragOut(Constants.Input.Accel);
        }

        public void NGUI_OnDragOut_Brake()
        {
            OnPointerDragOut(Constants.Input.Brake);
        }
        #endregion

        #region - Pointer Functions -
        /// <summary>
        /// Down followed immediately by up, so the input manager sees a complete press within one
        /// call.
        /// </summary>
        public void OnClick(string btnName)
        {
            OnPointerDown(btnName);
            OnPointerUp(btnName);
        }
        public void OnPointerDown(string btnName)
        {
            CrossPlatformInputManager.SetButtonDown(btnName);
        }

        public void OnPointerUp(string btnName)
        {
            CrossPlatformInputManager.SetButtonUp(btnName);
        }

        public void OnPointerDragOver(string btnName)
        {
            CrossPlatformInputManager.SetButtonDragOver(btnName);
        }

        public void OnPointerDragOut(string btnName)
        {
            CrossPlatformInputManager.SetButtonDragOut(btnName);
        }

        /// <summary>
        /// Any direction other than 1 or -1 leaves the Horizontal axis unchanged but still sends
        /// the Horizontal button down.
        /// </summary>
        public void OnPointerDownOfDirctionArrow(int direction)
        {
            if (direction == 1)
            {
                CrossPlatformInputManager.SetAxisPositive(Constants.Input.Horizontal);
            }
            else if (direction == -1)
            {
                CrossPlatformInputManager.SetAxisNegative(Constants.Input.Horizontal);
            }

            CrossPlatformInputManager.SetButtonDown(Constants.Input.Horizontal);
        }
        /// <summary>
        /// Clears the left flag first. If right is still held, the axis is driven positive again;
        /// otherwise steering is released.
        /// </summary>
        public void OnPointerUpOfDirectionArrow_Left()
        {
            OnButtonLeft_ = false;
            if (OnButtonRight_)
            {
                OnPointerDownOfDirctionArrow(1);
            }
            else
            {
                OnPointerUpOfDirectionArrow();
            }
        }
        /// <summary>
        /// Mirror of the left release. Example: hold left, then right (axis +1), then release
        /// right. The left flag is still true, so the axis goes back to -1 instead of zero.
        /// </summary>
        public void OnPointerUpOfDirectionArrow_Right()
        {
            OnButtonRight_ = false;
            if (OnButtonLeft_)
            {
                OnPointerDownOfDirctionArrow(-1);
            }
            else
            {
                OnPointerUpOfDirectionArrow();
            }
        }

        /// <summary>
        /// Centers steering by zeroing the Horizontal axis and releasing its button. Reset calls it
        /// to drop any steering held when the HUD is reset.
        /// </summary>
        public void OnPointerUpOfDirectionArrow()
        {
            CrossPlatformInputManager.SetAxisZero(Constants.Input.Horizontal);
            CrossPlatformInputManager.SetButtonUp(Constants.Input.Horizontal);
        }
        #endregion

        #endregion

        #region - State Initialize -
        /// <summary>
        /// Activates the HUD object, rebuilds the layout, clears both arrow flags, releases
        /// steering and brake, and re-runs AutoRaceBtn with the stored flag. It then empties the
        /// item button and sets the nitro rate to 0. Accel input is not released here.
        /// </summary>
        public override void Reset()
        {
            gameObject.SetActive(true);

            ResetControl();
            OnButtonLeft_ = false;
            OnButtonRight_ = false;

            OnPointerUpOfDirectionArrow();
            NGUI_OnRelease_Brake();

            // Feeding the stored flag back through AutoRaceBtn re-checks it. A stored true that
            // now fails the VIP or clear check is turned off, with a message.
            AutoRaceBtn(GameManager.Instance.IsAutoRace);

            SetRaceItemButtonState(Race.Item.Base.TYPE.None);
            SetNitroButtonState(0);
        }
        #endregion


        /// <summary>
        /// Wires the local player's nitro gauge to SetNitroButtonState and its flip state to
        /// SetFlipButtonState, then calls SetChangeStateNitroGauge on the nitro object. Does
        /// nothing once linked; while the player or its Nitro is null it leaves InitLinked false.
        /// </summary>
        public void LinkDelegate()
        {
            if (InitLinked)
            {
                return;
            }

            var player = PlayerManager.Instance.LocalPlayer;
            if (player != null && player.Nitro != null)
            {
                InitLinked = true;
                player.Nitro.ChangeStateNitroGauge = SetNitroButtonState;
                player.Nitro.SetChangeStateNitroGauge();
                player.changeFlipState = SetFlipButtonState;
            }
        }

        /// <summary>
        /// Sets IsPressed on both accel buttons to the same value and skips any that are
        /// unassigned. It only changes the buttons' pressed state and sends nothing to the input
        /// manager itself.
        /// </summary>
        public void AutoAccelHandling(bool isAutoAccel)
        {
            if (isAutoAccel)
            {
                if (NGUI_accelButton_L != null)
                {
                    NGUI_accelButton_L.IsPressed = true;
                }
                if (NGUI_accelButton_R != null)
                {
                    NGUI_accelButton_R.IsPressed = true;
                }
            }
            else
            {
                if (NGUI_accelButton_L != null)
                {
                    NGUI_accelButton_L.IsPressed = false;
                }
                if (NGUI_accelButton_R != null)
                {
                    NGUI_accelButton_R.IsPressed = false;
                }
            }
        }

        /// <summary>
        /// A request to enable auto-race goes through AutoRaceCheck. VipLevel and Clear show a
        /// fading message and force IsAutoRace false without moving the toggle. Tutorial returns
        /// and leaves both toggle and flag as they were. OK turns the toggle on and stores true. A
        /// request to disable turns the toggle off and stores false.
        /// </summary>
        public void AutoRaceBtn(bool v_IsAutoRace)
        {
            // OnAutoRacr Check.
            if (v_IsAutoRace == true)
            {
                var eAuto = AutoRaceCheck();
                if (eAuto == eAutoRaceType.VipLevel)
                {
                    Label_AutoRaceDesc.text = string.Format(GameManager.GetString(Constants.STR.AutoRace_VIP), 2);
                    Label_AutoRaceDesc.cachedGameObject.SetActive(true);
                    // ResetToBeginning before PlayForward restarts the fade even if an earlier
                    // message is still fading.
                    NGUI_tweenAlphaAutoRaceDesc.ResetToBeginning();
                    NGUI_tweenAlphaAutoRaceDesc.PlayForward();
                    GameManager.Instance.IsAutoRace = false;

                    return;
                }
                else if (eAuto == eAutoRaceType.Clear)
                {
                    Label_AutoRaceDesc.text = GameManager.GetString(Constants.STR.AutoRace_Clear);
                    Label_AutoRaceDesc.cachedGameObject.SetActive(true);
                    NGUI_tweenAlphaAutoRaceDesc.ResetToBeginning();
                    NGUI_tweenAlphaAutoRaceDesc.PlayForward();
                    GameManager.Instance.IsAutoRace = false;

                    return;
                }

                else if (eAuto == eAutoRaceType.Tutorial)
                {
                    return;
                }

                toggle_AutoRace.Set(true, false);
            }
            else
            {
                toggle_AutoRace.Set(false, false);
            }

            GameManager.Instance.IsAutoRace = v_IsAutoRace;
        }

        /// <summary>
        /// Only OK lets AutoRaceBtn enable auto-race and hides objAutoLock in ResetControl.
        /// </summary>
        enum eAutoRaceType
        {
            OK,
            VipLevel,
            Clear,
            Tutorial,
        }

        /// <summary>
        /// Checks run in a fixed order and return the first failure: tutorial race, then VIP, then
        /// stage clear. The VIP test fails only when VIPAutoUse for the user's level is below 1 and
        /// AutoplayVIP is false. Example: VIPAutoUse 0 with AutoplayVIP true passes, and a clear
        /// state of 0 for CurrentStageID then returns Clear.
        /// </summary>
        eAutoRaceType AutoRaceCheck()
        {
            if (GameManager.Instance.TutorialRace)
            {
                return eAutoRaceType.Tutorial;
            }


            int VipMin = MyData.Data.DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level).VIPAutoUse;
            if (VipMin < 1)
            {
                if (GameManager.Instance.UserData.AutoplayVIP == false)
                    return eAutoRaceType.VipLevel;
            }

            int isClear = GameManager.Instance.UserData.GetCampaignClearState(GameManager.Instance.CurrentStageID);
            if (isClear < 1)
            {
                return eAutoRaceType.Clear;
            }

            return eAutoRaceType.OK;
        }

        /// <summary>
        /// Hides the message label that AutoRaceBtn shows.
        /// </summary>
        public void FinishedAutoRaceDesc()
        {
            Label_AutoRaceDesc.cachedGameObject.SetActive(false);
        }

        /// <summary>
        /// When disabling, alpha is set to 1 before the tweens stop. The buttons are then left
        /// fully opaque rather than at whatever point the fade had reached.
        /// </summary>
        public void EnableTweenAlphaAccel(bool v_Enable)
        {

            if (v_Enable == false)
            {
                NGUI_tweenAlphaAccel_L.value = 1f;
                NGUI_tweenAlphaAccel_R.value = 1f;
            }

            NGUI_tweenAlphaAccel_L.enabled = v_Enable;
            NGUI_tweenAlphaAccel_R.enabled = v_Enable;
        }

        /// <summary>
        /// Does nothing when the rate equals the last applied one. Any rate above 0 enables the
        /// button. A rate of 1 or more selects the full-gauge sprites, but only while
        /// EF_nitroButton is inactive; below 1, the normal sprites return only while it is active.
        /// Example: 0.4 enables the button and keeps the current sprites, then 1.0 switches to the
        /// light sprites if the effect object is off.
        /// </summary>
        public void SetNitroButtonState(float v_Rate)
        {
            if (NGUI_nitroButton == null) { return; }

            if (nitroRate != v_Rate)
            {
                if (v_Rate > 0)
                {
                    NGUI_nitroButton.isEnabled = true;
                }
                else
                {
                    NGUI_nitroButton.isEnabled = false;
                }
                if (v_Rate >= 1f)
                {
                    if (EF_nitroButton.activeSelf == false)
                    {
                        NGUI_nitroButton.normalSprite = "N_on-nitro_light";
                        NGUI_nitroButton.hoverSprite = "N_on-nitro_light";
                        NGUI_nitroButton.pressedSprite = "N_on-nitro_light";
                        NGUI_nitroButton.disabledSprite = "N_nomal";
                        icon_nitroBG.spriteName = "nitro_on_round-gradation";
                    }
                }
                else
                {
                    if (EF_nitroButton.activeSelf == true)
                    {
                        NGUI_nitroButton.normalSprite = "N_nomal";
                        NGUI_nitroButton.hoverSprite = "N_nomal_white";
                        NGUI_nitroButton.pressedSprite = "N_nomal_white";
                        NGUI_nitroButton.disabledSprite = "N_nomal";
                        icon_nitroBG.spriteName = "nitro_no_round-gradation";
                    }
                }
                // Stored after the update, so the same rate on the next call returns early.
                nitroRate = v_Rate;
            }
        }
        /// <summary>
        /// In auto-race or auto-flip mode, showing the button arms a deadline of Time.time plus
        /// autoFlipTime for Update, and hiding it clears the deadline. Example: at Time.time 20
        /// with autoFlipTime 1.5, enable true stores 21.5. Returns the value it was given, or false
        /// if the button is unassigned.
        /// </summary>
        public bool SetFlipButtonState(bool enable)
        {
            if (NGUI_FlipButton == null)
                return false;

            //auto-Flip
            if (GameManager.Instance.IsAutoRace ||
                GameManager.Instance.IsAutoFlip)
            {
                autoFlipTimer = Time.time + autoFlipTime;
                if (!enable)
                {
                    autoFlipTimer = 0;
                }
            }

            NGUI_FlipButton.gameObject.SetActive(enable);
            return enable;
        }
        /// <summary>
        /// None disables the button and hides the icon and effect. Any other type enables them,
        /// stops the icon animation and sets the sprite from GetRaceItemIcon. An unassigned effect
        /// object is skipped.
        /// </summary>
        public void SetRaceItemButtonState(Race.Item.Base.TYPE v_Type)
        {
            if (NGUI_RaceItemButton == null) { return; }

            bool v_Enable = false;

            if (v_Type != Race.Item.Base.TYPE.None)
            {
                v_Enable = true;
                RaceItem_IconAni.enabled = false;
                RaceItem_Icon.spriteName = GetRaceItemIcon(v_Type);
            }

            NGUI_RaceItemButton.isEnabled = v_Enable;
            RaceItem_Icon.gameObject.SetActive(v_Enable);
            if (EF_RaceItemButton != null)
            {
                EF_RaceItemButton.SetActive(v_Enable);
            }

        }

        /// <summary>
        /// Shows the icon and restarts its animation; SetRaceItemButtonState disables the animation
        /// again once a concrete item is set.
        /// </summary>
        public void PlayRaceItemIconAni()
        {
            RaceItem_Icon.gameObject.SetActive(true);
            RaceItem_IconAni.enabled = true;
        }

        /// <summary>
        /// Uses the enum's integer value as the array index. Negative or too-large values return an
        /// empty name instead of throwing.
        /// </summary>
        string GetRaceItemIcon(Race.Item.Base.TYPE v_Type)
        {
            int index = (int)v_Type;

            if (index < 0 || index > iconList.Length - 1)
            {
                return string.Empty;
            }
            return iconList[index];
        }


        /// <summary>
        /// Replay mode hides every control and the auto-race toggle, then returns before any
        /// layout. Otherwise the auto-race lock is updated first. Then one branch per control type
        /// sets which steering, accel and brake controls are active and where they sit. A type that
        /// matches no branch leaves the current layout as it is.
        /// </summary>
        public void ResetControl()
        {
            BoxCollider ColliderParam_ = null;

            if (ReplayMgr.Ins.IsReplayMode_)
            {
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);
                TF_AccBtn_L.gameObject.SetActive(false);
                TF_AccBtn_R.gameObject.SetActive(false);
                TF_BreakBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(false);
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                toggle_AutoRace.gameObject.SetActive(false);
                return;
            }
            // WGP hides the lock's parent; other modes show the toggle and show the lock when
            // AutoRaceCheck is not OK.
            if ( GameManager.Instance.CurrentGameMode == eGameMode.WGP)
            {
                objAutoLock.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                toggle_AutoRace.gameObject.SetActive(true);
                objAutoLock.SetActive(AutoRaceCheck() != eAutoRaceType.OK);
            }


            // Positions are local coordinates, and flipped variants mirror their base layout
            // across x 0, swapping the sides of the accel and brake buttons.
            if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.ButtonA)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(true);
                TF_LiftBtn.localPosition = new Vector3(-553f, 91f, 0f);
                // The collider is resized only if the button has a BoxCollider; otherwise only its
                // position changes.
                ColliderParam_ = TF_LiftBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize1;
                    ColliderParam_.center = Vector3.zero;
                }

                TF_RightBtn.gameObject.SetActive(true);
                TF_RightBtn.localPosition = new Vector3(553f, 91f, 0f);
                ColliderParam_ = TF_RightBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize1;
                    ColliderParam_.center = Vector3.zero;
                }

                TF_AccBtn_L.gameObject.SetActive(false);
                TF_AccBtn_R.gameObject.SetActive(false);

                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 248f, 0f);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 248f, 0f);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.ButtonB)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(true);
                // ButtonB puts both steering buttons on the left and one accel and one brake on
                // the right; ButtonB_Flip mirrors this.
                TF_LiftBtn.localPosition = new Vector3(-544f, 91f, 0f);
                ColliderParam_ = TF_LiftBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize3;
                    ColliderParam_.center = SteerCenter3;
                }

                TF_RightBtn.gameObject.SetActive(true);
                TF_RightBtn.localPosition = new Vector3(-322f, 91f, 0f);
                ColliderParam_ = TF_RightBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize3;
                    ColliderParam_.center = SteerCenter3;
                }

                TF_AccBtn_L.gameObject.SetActive(false);
                TF_AccBtn_R.gameObject.SetActive(true);
                TF_AccBtn_R.localPosition = new Vector3(552f, 109f, 0f);

                TF_BreakBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(353f, 109f, 0f);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.ButtonB_Flip)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(true);
                TF_LiftBtn.localPosition = new Vector3(322f, 91f, 0f);
                ColliderParam_ = TF_LiftBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize3;
                    ColliderParam_.center = SteerCenter3;
                }

                TF_RightBtn.gameObject.SetActive(true);
                TF_RightBtn.localPosition = new Vector3(544f, 91f, 0f);
                ColliderParam_ = TF_RightBtn.GetComponent<BoxCollider>();
                if (ColliderParam_ != null)
                {
                    ColliderParam_.size = SteerSize3;
                    ColliderParam_.center = SteerCenter3;
                }

                TF_AccBtn_L.gameObject.SetActive(true);
                TF_AccBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_AccBtn_R.gameObject.SetActive(false);

                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-353f, 109f, 0f);
                TF_BreakBtn_R.gameObject.SetActive(false);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.ButtonC)
            {
                // ButtonC shows the panel plus accel and brake on both sides and hides the
                // steering buttons; ButtonD keeps only the two brakes with the panel.
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(true);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

                TF_AccBtn_R.gameObject.SetActive(true);
                TF_AccBtn_R.localPosition = new Vector3(353f, 109f, 0f);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 109f, 0f);

                TF_AccBtn_L.gameObject.SetActive(true);
                TF_AccBtn_L.localPosition = new Vector3(-353f, 109f, 0f);
                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.ButtonD)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(true);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

                TF_AccBtn_R.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 109f, 0f);

                TF_AccBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.TiltA)
            {
                // Tilt layouts hide all on-screen steering. TiltA and TiltA_Flip keep one accel
                // and one brake on opposite sides; TiltB keeps only the two brakes.
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);


                TF_AccBtn_L.gameObject.SetActive(false);

                TF_AccBtn_R.gameObject.SetActive(true);
                TF_AccBtn_R.localPosition = new Vector3(552f, 109f, 0f);
                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_BreakBtn_R.gameObject.SetActive(false);
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.TiltA_Flip)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

                TF_AccBtn_L.gameObject.SetActive(true);
                TF_AccBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_AccBtn_R.gameObject.SetActive(false);
                TF_BreakBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 109f, 0f);
            }


            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.TiltB)
            {
                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

                TF_AccBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_AccBtn_R.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 109f, 0f);
            }

            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.Wheel)
            {
                // The wheel is moved before it is activated; Wheel_Flip uses the mirrored x and
                // moves the pedals to the left.
                HandlingWheel.transform.localPosition = new Vector3(-437f, 55f, 0f);
                TF_AccBtn_L.gameObject.SetActive(false);
                TF_AccBtn_R.gameObject.SetActive(true);
                TF_AccBtn_R.localPosition = new Vector3(552f, 109f, 0f);

                TF_BreakBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(353f, 109f, 0f);

                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(true);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.Wheel_Flip)
            {
                HandlingWheel.transform.localPosition = new Vector3(437f, 55f, 0f);
                TF_AccBtn_L.gameObject.SetActive(true);
                TF_AccBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_AccBtn_R.gameObject.SetActive(false);

                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-353f, 109f, 0f);
                TF_BreakBtn_R.gameObject.SetActive(false);

                HandlingSlide.gameObject.SetActive(false);
                HandlingWheel.gameObject.SetActive(true);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

            }
            else if (GameManager.Instance.OptionInfo.Control.Type == User.ControlInfo.TYPE.Sliding)
            {
                // Sliding shows the slider and the two brakes and hides every accel button.
                HandlingSlide.gameObject.SetActive(true);
                HandlingWheel.gameObject.SetActive(false);
                HandlingPanelAll.SetActive(false);
                TF_LiftBtn.gameObject.SetActive(false);
                TF_RightBtn.gameObject.SetActive(false);

                TF_AccBtn_L.gameObject.SetActive(false);
                TF_BreakBtn_L.gameObject.SetActive(true);
                TF_BreakBtn_L.localPosition = new Vector3(-552f, 109f, 0f);
                TF_AccBtn_R.gameObject.SetActive(false);
                TF_BreakBtn_R.gameObject.SetActive(true);
                TF_BreakBtn_R.localPosition = new Vector3(552f, 109f, 0f);
            }
        }
    }
}
