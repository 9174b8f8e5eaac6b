/*
 * Implements the ice bullet item, which locks onto a car in range and hands the firing to a bullet
 * object from the ProjectileManager. SetLevel copies a level's stat row into data_, including the
 * ice zone lifetime and scale that IceZone reads later. Activate starts the TargettingModule and
 * subscribes the trigger handlers that feed it colliders. Use spends one count and resolves the
 * target, taken from the replay record in replay mode or from the module with its ranking recorded
 * otherwise. It then passes owner, target and the whole stat struct to the bullet, and only after
 * firing unhooks the handlers and stops detection.
 */
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Projectile;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class IceBullet : Base
    {
        /// <summary>
        ///  アイテムデータ
        /// </summary>
        public struct TableData
        {
            public float TargetRange; // ターゲット探知範囲
            public float ShootAngle;  // 弾の角度
            public float ShootSpeed;  // 弾の速度
            public float Duration;    // 消滅までの時間
            public float stopTime;       // 停止時間 
            public float SlowTime;       // 効果時間
            public float SlowRate;       //減速レート
            /// <summary>
            /// These two fields are not used in this class. They travel with the struct to the
            /// bullet and are read by IceZone.InitData for the zone's lifetime and size.
            /// </summary>
            public float iceZoneVisibleTime;  //氷床の効果時間
            public float iceZoneScale;        //氷床のスケール
        }

        /// <summary>
        /// Set by SetLevel and passed whole to the bullet on each Use. It stays zero if no table
        /// row loads.
        /// </summary>
        private TableData data_;

        private TargettingModule targettingModule;      // ターゲット探知用
        private CarController ownerCarCtrl_;

        #region イベント
        /// <summary>
        /// Guards the trigger subscriptions so they are added and removed at most once per
        /// activation.
        /// </summary>
        private bool IsLinkedDelegate;
        #endregion

        public IceBullet()
        {
            Type = TYPE.IceBullet;
            SetLevel(0);
            targettingModule = new TargettingModule();
            IsLinkedDelegate = false;
        }

        /// <summary>
        /// アイテムレベルの設定
        /// </summary>
        /// <param name="_Lv"></param>
        public override void SetLevel(int _Lv)
        {
            // The table level is the argument plus one, so level 0 reads row level 1.
            Lv_ = _Lv + 1;
            int itemStatId = (int)Type;
            var statTable = MyData.Data.DataManager.GetRV3_ItemStatTable(itemStatId, Lv_);
            // A missing row is logged and the method returns, leaving earlier stats in place.
            if (statTable == null)
            {
                Debug.LogError("!!! IceBullet : Table Load failed(Lv = " + Lv_);
                return;
            }

            data_.TargetRange = statTable.ItemStatValue1;
            data_.ShootAngle = statTable.ItemStatValue2;
            data_.ShootSpeed = statTable.ItemStatValue3;
            data_.Duration = statTable.ItemStatValue4;
            data_.stopTime = statTable.ItemStatValue5;
            data_.SlowTime = statTable.ItemStatValue6;
            data_.SlowRate = statTable.ItemStatValue7;
            data_.iceZoneVisibleTime = statTable.ItemStatValue8;
            data_.iceZoneScale = statTable.ItemStatValue9;
            return;
        }

        /// <summary>
        /// 使用
        /// </summary>
        public override void Use()
        {
            // 使用できるかコントローラーが使っていいよ出してるか確認
            if (!IsUsable)
            {
                return;
            }
            // The count is spent before the target is resolved and before checking for a
            // ProjectileManager.
            Count--;
            // Shootするコントローラーを記録しておく
            ownerCarCtrl_ = Owner.GetComponent<CarController>();

            // サウンド
            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Iceball_Fire);

            // Targetの取得
            GameObject target = null;
            // Replay looks up the player object by the ranking recorded during the live run.
            if (ReplayMgr.Ins.IsReplayMode_)
            {
                target = PlayerManager.Instance.GetPlayerObj(ownerCarCtrl_.GetReplayItemTarget());
            }
            else
            {
                if (targettingModule.Target != null)
                {
                    target = targettingModule.Target;
                }

                // Outside replay, the locked target's ranking is stored for replay, or -1 when
                // nothing is locked.
                if (target != null)
                {
                    var carCtrl = target.GetComponent<CarController>();
                    sbyte ranking = (sbyte)carCtrl.RaceInfo.Ranking;
                    ownerCarCtrl_.SetReplayItemEvent(ranking);
                }
                else
                {
                    ownerCarCtrl_.SetReplayItemEvent(-1);
                }
            }

            // 弾の発射
            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                // The target may be null here when nothing was locked. The bullet gets data_ for
                // both the hit and the ice zone it creates.
                GameManager.Instance.RaceManager.ProjectileManager.GetIceBullet().Use(Owner, target, data_);
            }
        
            // サウンド
            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Iceball_Fire);

            // イベント削除
            ReleaseDelegate();

            // ターゲット探知を終了
            targettingModule.Stop();
            return;
        }

        /// <summary>
        /// AI用ディレイ
        /// </summary>
        /// <returns></returns>
        public bool GetAIDelay()
        {
            // Returns true only if a target exists and is AI-controlled, otherwise false.
            if (GetTarget() == null)
            {
                return false;
            }

            CarController target = GetTarget().GetComponent<CarController>();
            // ターゲットがAIなら待つ
            if (target.ControlType == CarController.Control.AI)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops detection after the base reset and unhooks the handlers if they are linked.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            targettingModule.Stop();
            ReleaseDelegate();
        }

        public override void Restart()
        {
            Reset();
        }

        /// <summary>
        /// アイテム使用可能API
        /// </summary>
        /// <param name="ItemController"></param>
        public override void Activate(ItemController ItemController)
        {
            // Count is forced to 1, and detection starts at TargetRange around Owner before the
            // handlers are hooked to the stored controller.
            base.Activate(ItemController);
            Count = 1;
            targettingModule.Init(Owner, data_.TargetRange);
            itemController = ItemController;
            RegistDelegate();
        }

        public GameObject GetTarget()
        {
            return targettingModule.Target;
        }

        public void SetTargetInMulti(GameObject _Target)
        {
            targettingModule.SetTargetInMulti(_Target);
        }

        #region イベント
        /// <summary>
        /// Adds the handlers only when they are not already linked. ReleaseDelegate undoes this and
        /// resets the flag.
        /// </summary>
        private void RegistDelegate()
        {
            if (IsLinkedDelegate)
            {
                return;
            }
            IsLinkedDelegate = true;
            itemController.onTriggerEnterDelegate += OnTriggerEnter;
            itemController.onTriggerStayDelegate += OnTriggerStay;
            itemController.onTriggerExitDelegate += OnTriggerExit;
        }
        private void ReleaseDelegate()
        {
            if (!IsLinkedDelegate)
            {
                return;
            }
            IsLinkedDelegate = false;
            itemController.onTriggerEnterDelegate -= OnTriggerEnter;
            itemController.onTriggerStayDelegate -= OnTriggerStay;
            itemController.onTriggerExitDelegate -= OnTriggerExit;
        }
        /// <summary>
        /// Enter and Stay report the collider as in range and Exit as out. All are skipped while
        /// the item is not usable.
        /// </summary>
        public void OnTriggerEnter(Collider other)
        {
            if (!IsUsable)
            {
                return;
            }
            targettingModule.TriggerHandling(other.gameObject, true);
        }
        public void OnTriggerStay(Collider other)
        {
            if (!IsUsable)
            {
                return;
            }
            targettingModule.TriggerHandling(other.gameObject, true);
        }
        public void OnTriggerExit(Collider other)
        {
            if (!IsUsable)
            {
                return;
            }
            targettingModule.TriggerHandling(other.gameObject, false);
        }
        #endregion
    }
}
