/*
 * Drives per-wheel feedback for one car: the surface particle effect, the skid or drift sound, and
 * skid-mark trails. SetSetting must run first to link the CarController and wheel slot.
 * SetGroundMaterial then swaps the surface effect and restarts a skid trail when the surface type
 * changes. Update replays the non-looping sound each time a clip ends and, every 0.05 s, shows the
 * surface effect only while the wheel turns. Trails are tracked as one SkidMarkMgr slot per State,
 * with -1 meaning none, and the butter-sliding methods switch which state owns the trail.
 */
using System.Collections.Generic;
using MyData.Data;
using Revolt3.Effect;
using Revolt3.Race;
using Revolt3.Track;
using UnityEngine;

namespace Revolt3.Car {
    [RequireComponent(typeof(AudioSource))]
    public class WheelEffects : MonoBehaviour {
        //Revolt3<<
        public enum State {
            Skidding=0,
            SlidingByButter,
            Max
        }
        //Revolt3>>
        //Revolt3<<
        public State CurrentState { get; set; }
        /// <summary>
        /// Surface type the current skid trail started on, compared with new ground to decide
        /// whether to restart the trail.
        /// </summary>
        public eGroundEffectType CurrentGroundEffectType { get; set; }
        //Revolt3>>

        private Transform m_Tr;

        private AudioSource m_AudioSource;
        /// <summary>
        /// Time at which the current clip ends and Update plays the next one.
        /// </summary>
        private float soundLoopTime;
        public bool IsPlayingAudio { get; private set; }


        private WheelCollider m_WheelCollider;

        /// <summary>
        /// Offset 0..2 from the first drift clip, advanced on each replay while drifting.
        /// </summary>
        private int currentIndex;

        private GameObject GroundEffect_;
        /// <summary>
        /// Surface effects built so far, keyed by effect name and reused instead of being
        /// instantiated again.
        /// </summary>
        private Dictionary<string, GameObject> GroundEffectList_ = new Dictionary<string, GameObject>();

        private Vector3 GroundEffectPos_;


        private Vector3 skidLocalPos_;

        /// <summary>
        /// Next time the ground effect check may run.
        /// </summary>
        private float updateTime_;
        private int[] skidSlot_ = new int[(int)State.Max];

        private eBodyType BodyType_;

        private bool IsDrift;

        private int slot_;
        private GroundMaterial groundMaterial_;
        private CarController m_CarController;

        void Awake() {
            m_Tr = transform;
            m_WheelCollider = GetComponent<WheelCollider>();
            m_AudioSource = GetComponent<AudioSource>();

            // -1 marks a state with no active trail.
            for (int i = 0; i < skidSlot_.Length; i++) {
                skidSlot_[i] = -1;
            }
        }

        void Start() {
            // Outside a race mode the component is disabled, which stops Update and its sound
            // replays.
            if (GameManager.Instance.CurrentRaceMode == ePlayType.None) {
                enabled = false;
                return;
            }
        }



        /// <summary>
        /// Must run before the ground, audio or trail methods, since they use the controller, body
        /// type and offsets set here. Audio is made non-looping because Update replays clips
        /// itself.
        /// </summary>
        public void SetSetting(CarController _Controller, int _slot) {
            m_CarController = _Controller;
            slot_ = _slot;

            m_AudioSource.loop = false;
            m_AudioSource.rolloffMode = AudioRolloffMode.Linear;
            m_AudioSource.maxDistance = 110f;

            skidLocalPos_ = -Vector3.up * m_WheelCollider.radius;

            IsPlayingAudio = false;

            BodyType_ = _Controller.BodyType;

            GroundEffectPos_ = -Vector3.up * m_WheelCollider.radius;
        }

        public void SetGroundMaterial(GroundMaterial _groundMaterial) {
            groundMaterial_ = _groundMaterial;

            if (groundMaterial_ != null) {
                // Slots 0 and 1 use the material's front-wheel effect, and the other slots use the
                // rear-wheel effect.
                if (slot_ == 0 || slot_ == 1) {
                    SetGroundEffect(groundMaterial_.GetFrontWheelEffectName(BodyType_), groundMaterial_.GetFrontWheelEffect(BodyType_));
                } else {
                    SetGroundEffect(groundMaterial_.GetRearWheelEffectName(BodyType_), groundMaterial_.GetRearWheelEffect(BodyType_));
                }
            } else {
                SetGroundEffect(string.Empty, null);
            }

            // If a skidding trail is active and the new surface type differs from the one it
            // started on (null ground counts as asphalt), the trail is ended and a new one started
            // so the mark matches the surface.
            if (skidSlot_[(int)CurrentState] > -1) {
                if (groundMaterial_ == null) {
                    if (CurrentGroundEffectType != eGroundEffectType.ASPHALT && CurrentState == State.Skidding) {
                        SkidMarkMgr.Instance.Disable(skidSlot_[(int)CurrentState], m_CarController.CurRate);
                        skidSlot_[(int)CurrentState] = -1;
                        StartSkidTrail();
                    }
                } else {
                    if (CurrentGroundEffectType != groundMaterial_.GroundEffectType && CurrentState == State.Skidding) {
                        SkidMarkMgr.Instance.Disable(skidSlot_[(int)CurrentState], m_CarController.CurRate);
                        skidSlot_[(int)CurrentState] = -1;
                        StartSkidTrail();
                    }
                }
            }
        }


        /// <summary>
        /// An empty name or a null prefab hides the current effect and drops it.
        /// </summary>
        public void SetGroundEffect(string _Name, GameObject _Prefab) {
            if (_Name.Length == 0 || _Prefab == null) {
                if (GroundEffect_ != null) {
                    GroundEffect_.SetActive(false);
                }
                GroundEffect_ = null;
                return;
            }

            GameObject prevEffect = GroundEffect_;
            // Instantiates an effect, parents it and places it at the wheel's bottom only on first
            // use of a name. It is not activated here; Update does that once the wheel turns.
            if (!GroundEffectList_.TryGetValue(_Name, out GroundEffect_)) {
                if (_Prefab != null) {
                    GroundEffect_ = (GameObject)Instantiate(_Prefab);
                    GroundEffect_.transform.parent = m_Tr;
                    GroundEffect_.transform.rotation = Quaternion.identity;
                    GroundEffect_.transform.localPosition = GroundEffectPos_;
                    GroundEffectList_.Add(_Name, GroundEffect_);
                }
            }
            // The previous effect is hidden only when a different one replaces it.
            if (prevEffect != null && prevEffect != GroundEffect_) {
                prevEffect.SetActive(false);
            }
        }


        void Update() {
            if (m_WheelCollider == null) {
                return;
            }

            // When the clip has ended, plays the next one; while drifting it cycles through three
            // clips, 0, 1, 2, then back to 0.
            if (IsPlayingAudio && soundLoopTime < Time.time) {
                //Not Loop
                if (IsDrift) {
                    currentIndex++;
                    if (currentIndex > 2) {
                        currentIndex = 0;
                    }
                }
                PlayAudio(IsDrift);
            }

            // The ground effect check runs at most once every 0.05 s.
            if (updateTime_ > Time.time) {
                return;
            }

            updateTime_ = Time.time + 0.05f;


            if (GroundEffect_ != null) {
                // Shown only while the wheel turns faster than 1 rpm.
                if (m_WheelCollider.rpm > 1f) {
                    if (!GroundEffect_.activeSelf) {
                        GroundEffect_.SetActive(true);
                    }
                } else {
                    if (GroundEffect_.activeSelf) {
                        GroundEffect_.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Asphalt uses the on-road clips, and any other or missing ground uses the off-road clips.
        /// Drifting adds currentIndex to the first clip's enum value, otherwise the first clip is
        /// used. soundLoopTime is set to when the clip ends.
        /// </summary>
        public void PlayAudio(bool _IsDrift) {
            IsDrift = _IsDrift;

            if (m_AudioSource != null) {
                if (IsDrift) {
                    if (groundMaterial_ != null && groundMaterial_.GroundEffectType == eGroundEffectType.ASPHALT) {
                        int slideSE = (int)SoundMgr.eCarSound.Item_Drift_Onroad_1;
                        slideSE += currentIndex;
                        AudioClip playClip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)slideSE);
                        soundLoopTime = Time.time + playClip.length;
                    } else {
                        int slideSE = (int)SoundMgr.eCarSound.Item_Drift_Offroad_1;
                        slideSE += currentIndex;
                        AudioClip playClip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)slideSE);
                        soundLoopTime = Time.time + playClip.length;
                    }
                } else {
                    if (groundMaterial_ != null && groundMaterial_.GroundEffectType == eGroundEffectType.ASPHALT) {
                        int slideSE = (int)SoundMgr.eCarSound.Item_Drift_Onroad_1;
                        AudioClip playClip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)slideSE);
                        soundLoopTime = Time.time + playClip.length;
                    } else {
                        int slideSE = (int)SoundMgr.eCarSound.Item_Drift_Offroad_1;
                        AudioClip playClip = SoundMgr.Instance.Play(m_AudioSource, (SoundMgr.eCarSound)slideSE);
                        soundLoopTime = Time.time + playClip.length;
                    }
                }
                m_AudioSource.Play();
            }
            IsPlayingAudio = true;
        }

        /// <summary>
        /// Zeroing soundLoopTime and clearing the flag stop Update from playing again.
        /// </summary>
        public void StopAudio() {
            if (m_AudioSource != null) {
                m_AudioSource.Stop();
            }
            soundLoopTime = 0f;
            IsPlayingAudio = false;
        }

        //Revolt3<<
        public void StartSkidTrail() {
            //現在のステートが同じでスキッドマークが残っていたら除外
            if (CurrentState == State.SlidingByButter) {
                // A butter trail already running is kept.
                if (skidSlot_[(int)CurrentState] > -1) {
                    return;
                }
            } else {
                // A skidding trail already on the same surface type is kept; one on a different
                // type falls through to start a new trail.
                if (skidSlot_[(int)CurrentState] > -1) {
                    if (groundMaterial_ == null) {
                        if (CurrentGroundEffectType == eGroundEffectType.ASPHALT) {
                            return;
                        }
                    } else {
                        if (CurrentGroundEffectType == groundMaterial_.GroundEffectType) {
                            return;
                        }
                    }
                }
            }

            //AI車がカメラから見えない位置なら処理しない
            if (m_CarController == null || !CarManager.Instance.IsValidDistAtLocalPlayer(m_CarController.CurRate, -0.005f, 0.1f) || !CarManager.Instance.IsViewAtLocalPlayer(m_CarController.Position)) {
                return;
            }

            // Null ground counts as asphalt, and the type is recorded so SetGroundMaterial can
            // detect a change.
            CurrentGroundEffectType = eGroundEffectType.ASPHALT;
            if (groundMaterial_ != null) {
                CurrentGroundEffectType = groundMaterial_.GroundEffectType;
            }
            skidSlot_[(int)CurrentState] = SkidMarkMgr.Instance.Visible(BodyType_, CurrentGroundEffectType, CurrentState, m_Tr, skidLocalPos_);
        }


        /// <summary>
        /// Ends every active trail, passing the car's CurRate, and marks all slots free.
        /// </summary>
        public void EndSkidTrail() {
            for (int i = 0; i < (int)State.Max; i++) {
                if (skidSlot_[i] > -1) {
                    SkidMarkMgr.Instance.Disable(skidSlot_[i], m_CarController.CurRate);
                    skidSlot_[i] = -1;
                }
            }
        }

        /// <summary>
        /// Switching into butter sliding ends any skid trail and starts a butter trail; repeated
        /// calls do nothing.
        /// </summary>
        public void StartSlidingByButter() {
            if (CurrentState == State.SlidingByButter) {
                return;
            }

            CurrentState = State.SlidingByButter;
            EndSkidTrail();
            StartSkidTrail();
        }

        /// <summary>
        /// Returns to skidding and ends all trails without starting one, so a new skid mark appears
        /// only on the next StartSkidTrail.
        /// </summary>
        public void EndSlidingByButter() {
            CurrentState = State.Skidding;
            EndSkidTrail();
        }
        //Revolt3>>
    }
}
