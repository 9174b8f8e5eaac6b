/*
 * Oil item. SetLevel reads the stat row for this item type and level into TableData, then derives
 * the particle size and the collider box from its scale. Use drops a pooled oil projectile onto
 * the track below the owner. It takes that projectile from the race's ProjectileManager, gives it
 * a Slide effect built from the table values, and lays it on the hit surface.
 */
using MyData.Data;
using Revolt3.Effect;
using Revolt3.Library;
using Revolt3.Projectile;
using UnityEngine;

namespace Revolt3.Race.Item
{
	public class Butter : Base
	{
        private TableData     data_;
        private Projectile.Projectile butter;
		private float          startSize;
		private Vector3        BoxSize;

		public Butter()
		{
			Type		= TYPE.Butter;

            SetLevel(0);
		}

        /// <summary> Set level of item. </summary>
        public override void SetLevel(int _Lv)
        {
            // Levels 0, 1 and 2 map to table levels 1 to 3.
            Lv_ = _Lv + 1;          // 0,1,2 -> 1,2,3

            int     index   = (int)Type;
            var table = DataManager.GetRV3_ItemStatTable(index, Lv_);    // Index, Level
            // On a failed load, data_ keeps its earlier values, which are all zero on the first
            // call from the constructor.
            if (null == table)
            {
                Debug.LogError("!!! Butter : Table Load failed" + "(Lv = " + Lv_);
            }
            else
            {
                data_.Duration = table.ItemStatValue1;
                data_.EffectDuration    = table.ItemStatValue2;
                data_.AppendedAngularDrag    = table.ItemStatValue3;
                data_.Scale    = table.ItemStatValue4;
            }

			// Both values derive from the table scale: at Scale 1.5, startSize is 15 and the box
			// is 9 by 2 by 9.
			startSize = 10f * data_.Scale;
			BoxSize = new Vector3(6f * data_.Scale, 2f, 6f * data_.Scale);
        }

        public override void Use()
        {
            if (!IsUsable)
            {
                return;
            }

            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Butter, AudioRolloffMode.Linear);


			// The item is spent before the raycast, so it is used up even when no track lies
			// within 100 units below the ray start.
			Count --;

			Ray ray = new Ray(Owner.transform.position + Constants.Vec3.Up, Vector3.down);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100f, Constants.LayerMask.Track))
			{
				if (GameManager.Instance.RaceManager.ProjectileManager != null)
				{
					butter = GameManager.Instance.RaceManager.ProjectileManager.Get(TYPE.Butter);
					if (butter != null)
					{
						// The Slide effect is built on the projectile's own GameObject from the
						// effect duration and the added angular drag.
						butter.Initialize(Type, Vector3.zero, data_.Duration, null, Owner.transform, null, EffectType.None , new Slide(butter.gameObject, data_.EffectDuration, data_.AppendedAngularDrag));


						// The slick lies flat on the hit surface because its up axis is aligned
						// with the surface normal.
						butter.transform.up = hit.normal;
						butter.transform.position = hit.point;
						butter.GetComponent<ManagedEffect>().SetDuration(data_.Duration);		//	エフェクトの再生時間を設定


                        //2015/07/23 ロケットパーティクルは自ら初回パーティクルを出さないのですが、起動直後に放出をOFFにして
                        //Emitをからなんでも一発放出して前のやつをクリアにしています。
                        //原因不明ですが、オイルだけ轍跡が残ることがあったのでその対策です。
                        var par = butter.GetComponentInChildren<ParticleSystem>();
                        par.Clear();//一旦全クリア
                        par.Play();//エミッションが切れた状態なのでなんでも１発放出

						//パーティクルの大きさ
						par.startSize = startSize;
						//パーティクルのあたり判定
						butter.GetComponent<BoxCollider>().size = BoxSize;
					}
				}
			}
		}

        public override void Reset()
        {
            base.Reset();
        }

        public override void Restart()
        {
            Reset();
        }

        /// <summary>
        /// Stat values from the item table, filled by SetLevel.
        /// </summary>
        public struct TableData
        {
            public float Duration;
            public float EffectDuration;
            public float AppendedAngularDrag;
            public float Scale;
        }
    }
}
