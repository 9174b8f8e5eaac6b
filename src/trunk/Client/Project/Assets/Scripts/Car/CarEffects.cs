/*
 * Turns the car's booster, drift, slow-state and dust effects on and off by polling the parent
 * CarController every frame. Update compares the car's IsDrift and IsBooster flags with the copies
 * stored here, and calls the Start or End methods only when a flag changes. The Start methods
 * return early unless the car is within CarManager's distance range and in view of the local
 * player. Start must run first: it finds the car, hides the booster and drift effects, creates the
 * slow-state effect from the race EffectManager's prefab, and raises the booster render queues by
 * 100.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;

namespace Revolt3
{
	namespace Car
	{
		public class CarEffects : MonoBehaviour {
			
			public enum BOOSTERTYPE { Booster, SuperBooster}
			
			[SerializeField] private ParticleSystem SpeedEF;
			[SerializeField] private GameObject gobDriftEF;
			
			private CarController Car;
			
			/// <summary>
			/// This is the last IsDrift value read from the car. Update compares against it to
			/// catch a change from 0 to non-zero and back.
			/// </summary>
			private int IsDrift = 0;
			private bool IsBooster = false;
			
			private GameObject EF_CarState;

			[SerializeField]
			CarDustEffect[] DustEffect = new CarDustEffect[4];

			[SerializeField]
			List<GameObject> BoosterEF = new List<GameObject> ();

			Revolt3.Track.GroundMaterial[] GroundEffectType_ = new Revolt3.Track.GroundMaterial[4];

			// Use this for initialization
			void Start ()
			{
				InitRace ();

				EndBooster ();
				EndDrift ();

				if( GameManager.Instance.RaceManager.EffectManager != null){
					GameObject EF = GameManager.Instance.RaceManager.EffectManager.CarStateEFPrefab;
					EF_CarState = (GameObject)Object.Instantiate(EF);
					EF_CarState.transform.parent = this.gameObject.transform;
					EF_CarState.transform.localPosition = Constants.Vec3.Zero;
					EF_CarState.transform.localScale = Constants.Vec3.One;
					EF_CarState.SetActive (false);
				}

				for( int i = 0; i < BoosterEF.Count; ++i) {
					foreach( var renderer in BoosterEF[i].GetComponentsInChildren<Renderer>(true)) {
						if( renderer != null) {
							renderer.material.renderQueue += 100;
						}
					}
				}
			}
			
			void InitRace()
			{
				Car = gameObject.GetComponentInParent<CarController>();
			}
			
			void InitLobby()
			{
				Car = null;
			}

			public void StartBooster(BOOSTERTYPE v_Type)
			{
				// Skips the effect when the car is out of the local player's distance range
				// (CurRate checked with -0.005 and 0.1) or out of view. Update still records the
				// new flag, so a skipped effect stays off until the flag changes again.
				if(Car == null || CarManager.Instance.IsValidDistAtLocalPlayer(Car.CurRate, -0.005f, 0.1f) ==	false ||
					CarManager.Instance.IsViewAtLocalPlayer(Car.Position) == false)
					return;

				// The enum value is the list index (Booster 0, SuperBooster 1). A missing or null
				// entry is ignored.
				if( BoosterEF.Count > (int)v_Type && BoosterEF[(int)v_Type] != null) {
					BoosterEF[(int)v_Type].SetActive(true);
				}
			}

			public void EndBooster()
			{
				for( int i = 0; i < BoosterEF.Count; ++i) {
					if( BoosterEF[i] != null) {
						BoosterEF[i].SetActive(false);
					}
				}

				if(SpeedEF != null){
					SpeedEF.gameObject.SetActive(false);
				}
			}
			
			public void StartDrift()
			{
				if(Car == null || CarManager.Instance.IsValidDistAtLocalPlayer(Car.CurRate, -0.005f, 0.1f) ==	false ||
					CarManager.Instance.IsViewAtLocalPlayer(Car.Position) == false)
					return;

				if(gobDriftEF){
					gobDriftEF.SetActive(true);
				}

				GroundEffectType_ = Car.GroundEffectType_;
			}
			
			public void EndDrift()
			{
				if(gobDriftEF){
					gobDriftEF.SetActive(false);
				}
			}
			
			public void StartSlow()
			{
				if(Car == null || CarManager.Instance.IsValidDistAtLocalPlayer(Car.CurRate, -0.005f, 0.1f) ==	false ||
					CarManager.Instance.IsViewAtLocalPlayer(Car.Position) == false)
					return;

				if(EF_CarState){
					EF_CarState.SetActive(true);
				}
			}
			
			public void EndSlow()
			{
				if(EF_CarState){
					EF_CarState.SetActive(false);
				}
			}
			
			void Update(){
				if(Car == null)
					return;

				// Dust is refreshed only while the drift effect is shown. Each of the four dust
				// effects takes its own slot's ground type, and a null slot falls back to ASPHALT.
				if( gobDriftEF.activeInHierarchy) {
					GroundEffectType_ = Car.GroundEffectType_;
					for( int i = 0; i < 4; ++i) {
						if( DustEffect[i] != null) {
							if( GroundEffectType_[i] != null) {
								DustEffect[i].Set(GroundEffectType_[i].GroundEffectType);
							}
							else {
								DustEffect[i].Set(MyData.Data.eGroundEffectType.ASPHALT);
							}
						}
					}
				}

				// Drift changes are ignored while the car slides. IsDrift keeps its old value, so
				// the change is picked up once sliding ends.
				if(Car.IsSliding == false)
				{
					if(IsDrift != Car.IsDrift)
					{
						if(IsDrift != 0 && Car.IsDrift == 0)
						{
							EndDrift();
						}
						else if(IsDrift == 0 && Car.IsDrift != 0)
						{
							StartDrift();
						}
						IsDrift = Car.IsDrift;
					}
				}

				if(IsBooster != Car.IsBooster)
				{
					if(IsBooster == false && Car.IsBooster == true)
					{
						// The shield flag is read only when the boost begins, so changing it
						// mid-boost does not switch the effect.
						if(Car.IsSuperBoosterShield){
							StartBooster(BOOSTERTYPE.SuperBooster);
						}
						else{
							StartBooster(BOOSTERTYPE.Booster);
						}
					}
					else if(IsBooster == true && Car.IsBooster == false)
					{
						EndBooster();
					}
					IsBooster = Car.IsBooster;
				}
			}
			
			/// <summary>
			/// Only deactivation does anything, turning drift, booster and slow effects off. The
			/// stored flags are kept, so an effect returns only after the car's flag changes again.
			/// </summary>
			public void Activate(bool active){
				if(!active){
					EndDrift();
					EndBooster();
					EndSlow();
				}
			}
		}
	}
}
