/*
 * Implements the firework item, which fires a pooled projectile that either lobs forward or homes
 * in on a nearby car. SetLevel copies one level's stat row into data_. Activate starts the
 * TargettingModule with the owner and TargetRange, then subscribes this item's trigger handlers to
 * the ItemController so colliders in range reach the module. Use spends one count and unhooks the
 * handlers. It then picks a target: in replay it uses the ranking recorded during the live run,
 * and otherwise it uses the module's current target and records that target's ranking. Last, it
 * initialises the projectile with a Parabola or a FollowTarget move and a Bomb.
 */
using Revolt3.Car;
using Revolt3.Effect;
using Revolt3.Library;
using Revolt3.Projectile;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class Firework : Base
    {
        /// <summary>
        ///  アイテムデータ
        /// </summary>
        public struct TableData
        {
            public float TargetRange; // ターゲット探知範囲
            public float Bound;       // 弾の跳ねる回数
            public float ShootAngle;  // 弾の角度
            public float ShootSpeed;  // 弾の速度
            public float Duration;    // 消滅までの時間

            public float ExplosionRange; // 爆発判定の範囲
            public float ExplosionPower; // 爆発判定の強さ
            public float StopTime;       // 停止時間 
        }

        /// <summary>
        /// Stats for the current level, filled by SetLevel. They stay zero if no table row ever
        /// loads. Activate reads TargetRange from them and Use reads the rest.
        /// </summary>
        private TableData data_;

        private TargettingModule targettingModule;      // ターゲット探知用
        /// <summary>
        /// Taken from Owner on each Use, and used only to read or write the replay item event.
        /// </summary>
        private CarController ownerCarCtrl_;

        #region イベント
        /// <summary>
        /// True while the three trigger handlers are subscribed. RegistDelegate and ReleaseDelegate
        /// check it, so a second Activate cannot double-subscribe and a Reset before any Activate
        /// never touches itemController.
        /// </summary>
        private bool IsLinkedDelegate;
#endregion


        /// <summary>
        /// SetLevel(0) runs before the targeting module exists, which works because SetLevel never
        /// uses the module.
        /// </summary>
        public Firework()
        {
            Type = TYPE.FireWork;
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
            // The table level is one above the argument: _Lv 0 reads level 1 and _Lv 2 reads level
            // 3.
            Lv_ = _Lv + 1;
            int itemStatId = (int)Type;
            var statTable = MyData.Data.DataManager.GetRV3_ItemStatTable(itemStatId, Lv_);
            // If the row is missing, the method logs and returns, leaving data_ and Count at their
            // previous values.
            if (statTable == null)
            {
                Debug.LogError("!!! Firework : Table Load failed(Lv = " + Lv_);
                return;
            }

            data_.TargetRange = statTable.ItemStatValue1;
            data_.Bound = statTable.ItemStatValue2;
            data_.ShootAngle = statTable.ItemStatValue3;
            data_.ShootSpeed = statTable.ItemStatValue4;
            data_.Duration = statTable.ItemStatValue5;
            data_.ExplosionRange = statTable.ItemStatValue6;
            data_.ExplosionPower = statTable.ItemStatValue7;
            data_.StopTime = statTable.ItemStatValue8;
            // The stat value is truncated to an int, but Activate later sets Count to 1,
            // overriding it for each activation.
            Count = (int)statTable.ItemStatValue9;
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
            // Shootするコントローラーを記録しておく
            ownerCarCtrl_ = Owner.GetComponent<CarController>();

            // サウンド
            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Firework_Fire);

            // イベント削除
            Count--;
            // The count is spent and the handlers are unhooked even when no ProjectileManager
            // exists below, so the use is consumed without firing anything.
            ReleaseDelegate();

            // 弾の発射
            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                var projectile = GameManager.Instance.RaceManager.ProjectileManager.Get(TYPE.FireWork);

                Transform target = null;
                // In replay the target is rebuilt from the ranking saved in the live run, so the
                // projectile follows the same car again.
                if (ReplayMgr.Ins.IsReplayMode_)
                {
                    target = PlayerManager.Instance.GetPlayerTransform(ownerCarCtrl_.GetReplayItemTarget());
                }
                else
                {
                    if (targettingModule.Target != null)
                    {
                        target = targettingModule.Target.transform;
                    }

                    // Outside replay the target's ranking is stored for replay, with -1 meaning no
                    // target. A replayed -1 is passed to GetPlayerTransform as it stands.
                    if (target != null)
                    {
                        var carCtrl = target.GetComponent<CarController>();
                        // The ranking is narrowed to sbyte for the replay event.
                        sbyte ranking = (sbyte)carCtrl.RaceInfo.Ranking;
                        ownerCarCtrl_.SetReplayItemEvent(ranking);
                    }
                    else
                    {
                        ownerCarCtrl_.SetReplayItemEvent(-1);
                    }
                }

                // With no target, the Parabola move uses angle, speed and bounce count, passes a
                // null target and uses the no-target explosion effect.
                if (target == null)
                {
                    // ターゲットがなければそこに落とす
                    var moveStrategy = new Parabola(
                                     data_.ShootAngle,
                                     data_.ShootSpeed,
                                     data_.Bound);
                    projectile.Initialize(Type,
                                          Projectile.Projectile.ShootPos.Forward,
                                          data_.Duration,
                                          moveStrategy,
                                          Owner.transform,
                                          null,
                                          EffectType.FireWorkExplosionNoneTarget,
                                          new Bomb(projectile.gameObject,
                                          data_.ExplosionRange,
                                          data_.ExplosionPower,
                                          data_.StopTime));
                }
                else
                {
                    // ターゲットがいるなら追尾突進
                    var moveStrategy = new FollowTarget(
                                                    data_.ShootAngle,
                                                    data_.ShootSpeed / 10);

                    // The homing case passes one tenth of ShootSpeed to FollowTarget, so a table
                    // speed of 40 gives 4. The Bound stat is not used in this case.
                    projectile.Initialize(Type,
                                          Projectile.Projectile.ShootPos.Forward,
                                          data_.Duration,
                                          moveStrategy,
                                          Owner.transform,
                                          target,
                                          EffectType.FireworkExplosion,
                                          new Bomb(projectile.gameObject,
                                          data_.ExplosionRange,
                                          data_.ExplosionPower,
                                          data_.StopTime));
                }

                // 発射エフェクト
                GameManager.Instance.RaceManager.EffectManager.Play(EffectType.FireworkReady, Vector3.zero, Quaternion.identity, projectile.transform);
            }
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
            // Returns true only when a target exists and its CarController is AI-controlled. A
            // missing target gives false.
            if (GetTarget()==null)
            {
                return false;
            }

            CarController target = GetTarget().GetComponent<CarController>();
            // ターゲットがAIなら待つ
            if (target.ControlType==CarController.Control.AI)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops target detection after the base reset and unhooks the trigger handlers if they are
        /// linked.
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
            // The base Activate runs first. After it, Owner is passed to the targeting module and
            // the given controller is stored, which RegistDelegate then needs.
            base.Activate(ItemController);
            Count = 1;
            // The detection range is the TargetRange loaded at the time of activation. A SetLevel
            // call afterwards does not resize a running module.
            targettingModule.Init(Owner, data_.TargetRange);
            itemController = ItemController;
            RegistDelegate();
        }

        public GameObject GetTarget()
        {
            return targettingModule.Target;
        }

        /// <summary>
        /// Passes an externally chosen target straight to the targeting module, which then becomes
        /// what GetTarget and Use see.
        /// </summary>
        public void SetTargetInMulti(GameObject _Target)
        {
            targettingModule.SetTargetInMulti(_Target);
        }

        #region イベント
        /// <summary>
        /// Subscribes the handlers at most once. ReleaseDelegate clears the flag so the next
        /// Activate can subscribe again.
        /// </summary>
        private void RegistDelegate()
        {
            if(IsLinkedDelegate)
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
        /// Enter and Stay both report the collider as in range, and Exit reports it as out of
        /// range. All three are ignored while the item is not usable.
        /// </summary>
        public void OnTriggerEnter(Collider other)
        {
            if(!IsUsable)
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
