/*
 * Carries one fired item through its life. Initialize places it relative to its owner, stores a
 * MoveStrategy for motion and an Affect for hits, and activates it. FixedUpdate runs the strategy
 * each physics step until duration elapses. Release then plays the bomb effect and hands the
 * object back to ProjectileManager. Car collider box contacts and hits reported by the strategy go
 * through AffectToOthers, which skips the owner and releases the projectile unless it is butter.
 * IsActived guards these entry points so nothing acts after release.
 */
using Revolt3.Car;
using Revolt3.Effect;
using Revolt3.Race.Item;

using static Revolt3.Race.Item.Butter;

using UnityEngine;

namespace Revolt3.Projectile
{
	public class Projectile : MonoBehaviour
    {
        #region Fields
        private float duration;
        private float elapsedTime;

        MoveStrategy moveStrategy;
        Affect affect;

        [HideInInspector]
        public bool IsActived = false;

        [HideInInspector]
        public Base.TYPE ItemType = Base.TYPE.None;

        GameObject owner;
        Vector3 frontShootPos = new Vector3(0, 3, 3);
        Vector3 backShootPos = new Vector3(0, 1, -3);

        CarController target_;
        EffectType bombEffectType;

        #endregion

        #region Properties
        public Rigidbody attachedRigidbody { get; private set; }
		#endregion

		#region Constructors
		#endregion
        #region Event & Delegate
        public delegate void dOnColliisionEnter(Collision collision);
        public delegate void dOnCollisionExit(Collision collision);
        public delegate void dOnTriggerEnter(Collider collider);

        #endregion

        #region Enums

        //탄의 발사 시점 위치
        public enum ShootPos
        {
            Forward,
            Backward
        }
        #endregion
        #region Unity Functions
        void Awake()
        {
            // Caches the rigidbody once; the strategies fetch their own.
            attachedRigidbody = this.GetComponent<Rigidbody>();
            
        }
        #endregion

        #region Public Functions
        public void Initialize(Base.TYPE type, ShootPos shootPos, float _duration, MoveStrategy moveStrategy, Transform ownerTransform, Transform target, EffectType _bombEffectType ,Affect _affect)
        {
            Vector3 pos;
            if (shootPos == ShootPos.Forward)
            {
                // The forward offset (0,3,3) puts the projectile 3 up and 3 ahead of the owner;
                // the backward offset puts it 1 up and 3 behind.
                pos = this.frontShootPos;
            }
            else
            {
                pos = this.backShootPos;
            }

            Initialize(type, pos, _duration, moveStrategy, ownerTransform, target, _bombEffectType ,_affect);
        }

        public void Initialize(Base.TYPE type, Vector3 shootPos, float _duration, MoveStrategy moveStrategy, Transform ownerTransform, Transform _target, EffectType _bombEffectType, Affect _affect)
        {
            this.ItemType = type;
            IsActived = true;
            this.duration = _duration;
            this.bombEffectType = _bombEffectType;

            this.owner = ownerTransform.gameObject;
            this.elapsedTime = 0.0f;
            // Copies the owner's pose first, so that Translate, which works in local space,
            // applies shootPos relative to the owner's facing.
            transform.position = ownerTransform.position;
            transform.rotation = ownerTransform.rotation;


            transform.Translate(shootPos);
  
            gameObject.SetActive(true);

            // A null strategy or affect leaves the previously stored one in place.
            if (moveStrategy != null)
            {
                this.moveStrategy = moveStrategy;
                this.moveStrategy.Initialize(this, _target, duration);
            }

            if (_affect != null)
            {
                this.affect = _affect;
            }
        }

        void FixedUpdate()
        {
            // Runs only while lifetime remains. Duration 2 with 0.02 second steps gives about 100
            // Run calls, then this block stops, so Release is reached only once from here.
            if (elapsedTime < duration)
            {
                if (gameObject.activeInHierarchy == true && moveStrategy != null)
                {
                    moveStrategy.Run(Time.fixedDeltaTime);
                }

                elapsedTime += Time.fixedDeltaTime;

                if (elapsedTime >= duration)
                {
                    Release();
                }
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
            if (IsActived == false)
                return;

            if (collision.gameObject.layer == Constants.Layer.CarColliderBox)
            {
                // Resolves the car from its collider box through CarTriggerEvent.
                GameObject l_TargetObject = collision.gameObject.GetComponent<CarTriggerEvent>().CarControl.gameObject;

                // 본인이 맞으면 어펙트 없음
                if (l_TargetObject != owner)
                {
                    AffectToOthers(l_TargetObject);
                }
            }
        }

        private void OnCollisionExit(Collision collision)
        {
            if (IsActived == false)
                return;
        }

        private void OnTriggerEnter(Collider collider)
        {
            if (IsActived == false)
                return;

            if (collider.gameObject.layer == Constants.Layer.CarColliderBox)
            {
                GameObject l_TargetObject = collider.gameObject.GetComponent<CarTriggerEvent>().CarControl.gameObject;
                // The owner is filtered out inside AffectToOthers.
                AffectToOthers(l_TargetObject);
            }
        }

        /// <summary>
        /// Repeated calls do nothing after the first, because IsActived is cleared here.
        /// </summary>
        void Release()
        {
            if (IsActived == false)
                return;

            IsActived = false;
            if (this.moveStrategy != null)
            {
                this.moveStrategy.Release();
            }
            this.moveStrategy = null;
            StopCoroutine("Move");

            if(bombEffectType != EffectType.None)
            {
                GameManager.Instance.RaceManager.EffectManager.Play(bombEffectType, transform.position, Quaternion.identity);
            }

            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                GameManager.Instance.RaceManager.ProjectileManager.Release(this);
            }
        }

        public void AffectToOthers(GameObject _targetObject)
        {
            // 본인이면 어펙트 없음
            if (_targetObject == owner)
                return;

            if (IsActived == false)
                return;

            // Sets the owner on the affect before each execution.
            affect.SetOwner(owner);
            affect.Execute(_targetObject);

            // 버터는 안없어짐
            if(ItemType != Race.Item.Base.TYPE.Butter)
            {
                // Butter stays in place after affecting a car; all other items are released.
                Release();
            }
        }


        #endregion

        #region Private Functions
        #endregion
    }
}
