/*
 * Turns the local player's input into driving commands for the attached CarController once per
 * physics step. FixedUpdate reads the accelerator and brake buttons and builds a steering value
 * from the control scheme the options select: device tilt, an on-screen wheel, slide distance or a
 * button axis. Autopilot takes over when the player neither steers nor brakes, and a drift flag is
 * worked out before everything goes to CarController.Move. SetInputSetting must be called to hook
 * the on-screen buttons to the event methods at the end of the class, and OnDestroy removes those
 * hooks only if it was. Weight-table values read in Start tune the tilt, wheel and slide ranges.
 */
using UnityEngine;
using Revolt3.Library.Input;
using Revolt3.User;

namespace Revolt3.Car {
    [RequireComponent(typeof(CarController))]
    public class UserControl : MonoBehaviour
    {
        private CarController carController; // Reference to the car controller.
        /// <summary>
        /// Always 0 or 1 as set in FixedUpdate.
        /// </summary>
        private float accelValue;
        public float brakeValue { get; private set; }
        /// <summary>
        /// Steering from the previous physics step; the button scheme eases away from it and the
        /// drift check compares against it.
        /// </summary>
        private float steeringValue;
        //コーナー曲がり目の強さ
        private float responseSpeed            = 20.0f;// How quickly the car turns when the keyboard is pressed.
        /// <summary>
        /// Set from the auto-accelerate option in SetInputSetting and cleared by ResetControl
        /// unless accel-hold is on.
        /// </summary>
        bool isAutoAccel;
        /// <summary>
        /// Set once auto accel is configured or the accelerator button is first pressed;
        /// ResetControl acts only after that.
        /// </summary>
        private bool IsFirstEventedAccBtn;
        bool isInputSetting;
        float AssistanceDelayTime;
        float raceAssistanceDelayTime = 0;

        float returnToCenterSpeed = 5.0f;
        float maxCornerSteering = 0.5f;

        float tiltMinAngle = 10.0f;
        float tiltMaxAngle = 35.0f;

        float WheelMaxAngle = 90.0f;

        float SlideMaxDistance = 100.0f;

        public bool isDrift = false;

        //Revolt3<<	エフェクト系
        bool isStartBooster;
        //Revolt3>>

        private void Start() {
            carController = GetComponent<CarController>();
            maxCornerSteering = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceAssistanceAngleRate).Value;
            raceAssistanceDelayTime = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceAssistanceDelayTime).Value;

            tiltMinAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.TiltMinAngle).Value;
            tiltMaxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.TiltMaxAngle).Value;

            WheelMaxAngle = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.WheelControlMaxAngleReal).Value;

            SlideMaxDistance = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.SlidingControlMaxPixel).Value;
            // Scales the slide range, given for a 1280-pixel-wide screen, to the actual width: 100
            // becomes 150 on a 1920-wide screen.
            SlideMaxDistance = SlideMaxDistance * Screen.width / 1280.0f;

            // Assigned directly from the constant rather than looked up in the weight table like
            // the values above.
            returnToCenterSpeed = Constants.GlobalWeight_REAL.ReturnToCenterSpeed;
        }

        /// <summary>
        /// Turns on auto accel from the options and hides the accelerator prompt when it is on,
        /// then registers the button callbacks.
        /// </summary>
        public void SetInputSetting() {
            isInputSetting = true;
            isAutoAccel = GameManager.Instance.OptionInfo.IsAutoAcc;
            if (isAutoAccel) {
                IsFirstEventedAccBtn = true;
                if (UISystem.uStage.UI != null) {
                    UISystem.uStage.UI.EnableTweenAlphaAccel(false);
                }
            }
            UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
            CrossPlatformInputManager.SetClickEvent(Constants.Input.Camera,    new CrossPlatformInputManager.VirtualButton.OnClick(CameraManager.Instance.ChangeRaceCamera));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.Flip,      new CrossPlatformInputManager.VirtualButton.OnClick(FlipEvent));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.Nitro,     new CrossPlatformInputManager.VirtualButton.OnClick(NitroItemEvent));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.RaceItem,     new CrossPlatformInputManager.VirtualButton.OnClick(RaceItemEvent));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.Accel,     new CrossPlatformInputManager.VirtualButton.OnClick(AccelEvent));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.AutoRace,  new CrossPlatformInputManager.VirtualButton.OnClick(AutoRaceEvent));
            CrossPlatformInputManager.SetClickEvent(Constants.Input.StartBooster,  new CrossPlatformInputManager.VirtualButton.OnClick(StartBoosterEvent));
        }

        /// <summary>
        /// The camera handler is removed only while CameraManager still exists.
        /// </summary>
        private void OnDestroy() {
            if (isInputSetting) {
                if (CameraManager.Instance != null) {
                    CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Camera,    null);
                }
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Flip,      null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Nitro,     null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.RaceItem,  null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Accel,     null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.AutoRace,  null);
                CrossPlatformInputManager.DeleteClickEvent(Constants.Input.StartBooster,  null);
            }
        }

        /// <summary>
        /// After the accelerator has been used or auto accel set up, turns auto accel off unless
        /// the accel-hold option is on. In both cases the UI is told the resulting state.
        /// </summary>
        public void ResetControl() {
            if (IsFirstEventedAccBtn) {
                if (GameManager.Instance.OptionInfo.IsAccHold) {
                    if (UISystem.uStage.UI != null) {
                        UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
                    }
                } else {
                    isAutoAccel = false;

                    if (UISystem.uStage.UI != null) {
                        UISystem.uStage.UI.AutoAccelHandling(isAutoAccel);
                    }
                }
            }
        }

        private void FixedUpdate() {
            // No input is applied during replays or before the replay manager exists.
            if (ReplayMgr.Ins == null || ReplayMgr.Ins.IsReplayMode_) {
                return;
            }

            // In auto race, keeps the car following the player's short path from the map,
            // switching curves whenever they differ.
            if (GameManager.Instance.IsAutoRace) {
                if (!carController.CurveIndex.Equals(MapManager.Instance.PlayerShortPath)) {
                    carController.ChangeCurveID(MapManager.Instance.PlayerShortPath);
                }
            }

            bool isInputAssistance = false;
            //Revolt3>>
            int rightBrakeValue = 0;
            //Revolt3<<
            float finalSteeringValue = 0;
            float finalBrakeValue = 0;

            // Acceleration is forced to full by auto race, by isAutoAccel or by the option itself,
            // so clearing isAutoAccel alone leaves it on while the option is set.
            if (GameManager.Instance.IsAutoRace || isAutoAccel || GameManager.Instance.OptionInfo.IsAutoAcc) {
                accelValue = 1;
            } else {
                //alueは1か0
                accelValue = CrossPlatformInputManager.GetButton(Constants.Input.Accel) ? 1 : 0;
            }

            //Revolt3<<
            rightBrakeValue = CrossPlatformInputManager.GetButton(Constants.Input.Brake) ? 1 : 0;
            //Revolt3<<
            brakeValue = rightBrakeValue;

            //荷重配分とかを変更するフラグが立つ
            isDrift = false;

            // Tilt schemes: steering comes from device roll, and isInputAssistance marks that the
            // player is actively steering.
            if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltA ||
                GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltB ||
                GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.TiltA_Flip) {
                finalSteeringValue = 0.0f;

                //現在値
                Vector3 acceleration = Input.acceleration;
                float pitch = 0.0f;

                // A zero vector gives no reading, so steering stays at 0.
                if (acceleration != Vector3.zero) {
                    //0～90
                    pitch = Mathf.Atan2(acceleration.x, -acceleration.y) * 57.29578f;

                    // Folds the angle into -90..90; for example 120 becomes -60.
                    if (pitch < -90) {
                        pitch += 180;
                    } else if (pitch > 90) {
                        pitch -= 180;
                    }

                    // Angles within plus or minus tiltMinAngle are a dead zone. Beyond it the
                    // value rises linearly to 1 at tiltMaxAngle, so 22.5 degrees with limits 10
                    // and 35 gives 0.5, and negative pitch steers negative.
                    if (pitch < -tiltMinAngle) {
                        finalSteeringValue = -Mathf.InverseLerp(tiltMinAngle, tiltMaxAngle, -pitch);
                        if (finalSteeringValue != 0.0f) {
                            isInputAssistance = true;
                        }
                    } else if (tiltMinAngle < pitch) {
                        finalSteeringValue = Mathf.InverseLerp(tiltMinAngle, tiltMaxAngle, pitch);
                        if (finalSteeringValue != 0.0f) {
                            isInputAssistance = true;
                        }
                    }
                }
            } else if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Wheel ||
                       GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Wheel_Flip) {
                float wheelAngle = 0.0f;
                if (UISystem.uStage.UI != null) {
                    wheelAngle = UISystem.uStage.UI.HandlingWheelAngle;
                }

                // Maps angles above 180 to negatives, so 350 reads as -10, which steers right at
                // 10/90 ≈ 0.11 with a 90-degree maximum.
                if (wheelAngle > 180.0f) {
                    wheelAngle -= 360.0f;
                }

                if (wheelAngle < 0.0f) {
                    //Right
                    finalSteeringValue = Mathf.InverseLerp(0.0f, WheelMaxAngle, -wheelAngle);
                } else {
                    //Left
                    finalSteeringValue = -Mathf.InverseLerp(0.0f, WheelMaxAngle, wheelAngle);
                }

                // With a UI present, assistance follows whether the wheel is being held, not
                // whether it is turned.
                if (UISystem.uStage.UI != null) {
                    isInputAssistance = UISystem.uStage.UI.PressedHandlingWheel;
                } else {
                    if (finalSteeringValue != 0.0f) {
                        isInputAssistance = true;
                    }
                }
            }
            else if (GameManager.Instance.OptionInfo.Control.Type == ControlInfo.TYPE.Sliding) {
                float wheelAngle = 0.0f;
                if (UISystem.uStage.UI != null) {
                    wheelAngle = UISystem.uStage.UI.HandlingSlideDistance;
                }

                // Slide distance maps linearly onto -1..1 over SlideMaxDistance, positive to the
                // right.
                if (wheelAngle >= 0.0f) {
                    //Right
                    finalSteeringValue = Mathf.InverseLerp(0.0f, SlideMaxDistance, wheelAngle);
                } else {
                    //Left
                    finalSteeringValue = -Mathf.InverseLerp(0.0f, SlideMaxDistance, -wheelAngle);
                }

                if (UISystem.uStage.UI != null) {
                    isInputAssistance = UISystem.uStage.UI.PressedHandlingSlide;
                } else {
                    if (finalSteeringValue != 0.0f) {
                        isInputAssistance = true;
                    }
                }
            } else {
                // Button axis scheme. Any press snaps the target to -1 or 1, and steering moves
                // toward it at responseSpeed per second; on release it moves toward the raw axis
                // value at returnToCenterSpeed. At 20 per second and a 0.02 s step, that is 0.4
                // per step.
                float steerValue = CrossPlatformInputManager.GetAxis(Constants.Input.Horizontal);
                isInputAssistance = CrossPlatformInputManager.GetButton(Constants.Input.Horizontal);
                if (isInputAssistance) {
                    if (steerValue < 0.0f) {
                        steerValue = -1.0f;
                    }

                    if (steerValue > 0.0f) {
                        steerValue = 1.0f;
                    }
                }

                float rate = isInputAssistance ? responseSpeed : returnToCenterSpeed;
                finalSteeringValue = Mathf.MoveTowards(steeringValue, steerValue, rate * Time.deltaTime);
            }
            //rightBrakeValue == 0 : no brake input when drifting
            if (!isInputAssistance && rightBrakeValue == 0) {
                // Autopilot sets steering, brake and drift only when the player gives neither
                // steering nor brake input. Any such input instead pushes AssistanceDelayTime
                // forward by the configured delay.
                if (GameManager.Instance.IsAutoRace) {
                    carController.AutoRace(out finalSteeringValue, out finalBrakeValue, out isDrift);
                }
            } else {
                AssistanceDelayTime = Time.time + raceAssistanceDelayTime;
            }

            // The start booster request is consumed here, so Move sees it for exactly one physics
            // step.
            bool isUseStartBooster = false;
            if (isStartBooster) {
                isStartBooster = false;
                isUseStartBooster = true;
            }

            //アクセル手離す＆ブレーキが入っていなかったら
            if (accelValue < 0.0f && brakeValue == 0) {
                carController.Move(finalSteeringValue, accelValue, accelValue, 0f, isDrift, isUseStartBooster);
            } else {
                // Braking while steering and moving forward (velocity along the car's facing is
                // non-negative) turns drift on.
                if (isInputAssistance && rightBrakeValue == 1) {
                    //前に向かって進む
                    float dotVelocity = Vector3.Dot(transform.forward, carController.rigidbody.velocity);
                    if (dotVelocity >= 0.0f) {
                        isDrift = true;
                    }
                    //ハンドルセンターに戻す時、膨らんだら戻す
                } else if (!isInputAssistance) {
                    // Without steering input, a drift set by autopilot is cleared when steering
                    // eases back toward center, for example from -0.6 to -0.4, and kept while it
                    // grows.
                    if (steeringValue < 0.0f) {
                        if (steeringValue < finalSteeringValue) {
                            isDrift = false;
                        }
                    } else if (steeringValue > finalSteeringValue) {
                        isDrift = false;
                    }
                }
                carController.Move(finalSteeringValue, accelValue, brakeValue, 0.0f, isDrift, isUseStartBooster);
            }

            // Kept for the next step's button-scheme easing and drift comparison.
            steeringValue = finalSteeringValue;
        }

        /// <summary>
        /// Ignored while the car's replay set is playing.
        /// </summary>
        void FlipEvent() {
            if (carController.replaySet_.IsPlaying_) {
                return;
            }

            carController.Flip();
        }

        void NitroItemEvent() {
            if (!ReplayMgr.Ins.IsReplayMode_) {
                carController.NitroItemEvent();
            }
        }

        void RaceItemEvent() {
            if (!ReplayMgr.Ins.IsReplayMode_) {
                carController.RaceItemEvent();
            }
        }

        /// <summary>
        /// Does nothing while the auto-accelerate option is on; otherwise the first press hides the
        /// accelerator prompt.
        /// </summary>
        void AccelEvent() {
            if (GameManager.Instance.OptionInfo.IsAutoAcc) {
                return;
            }
            if (!IsFirstEventedAccBtn) {
                IsFirstEventedAccBtn = true;
                if (UISystem.uStage.UI != null) {
                    UISystem.uStage.UI.EnableTweenAlphaAccel(false);
                }
            }
        }

        /// <summary>
        /// Asks the UI to switch autopilot to the opposite of its current state.
        /// </summary>
        void AutoRaceEvent() {
            if (UISystem.uStage.UI != null) {
                UISystem.uStage.UI.AutoRaceBtn(!GameManager.Instance.IsAutoRace);
            }
        }

        /// <summary>
        /// Does nothing unless the UI allows a start boost. The flag takes the car controller's
        /// result and is handed to Move on the next FixedUpdate.
        /// </summary>
        void StartBoosterEvent() {
            if (UISystem.uStage.UI == null || !UISystem.uStage.UI.EnableStartBooster()) {
                return;
            }

            isStartBooster = carController.SetStartBooster();
            UISystem.uStage.UI.SetStartBoosterEF();
        }
    }
}
