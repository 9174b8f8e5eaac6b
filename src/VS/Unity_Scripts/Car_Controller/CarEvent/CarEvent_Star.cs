/*
 * Runs the Star item's effect on a car. Use stores the caster's data and hands the event to
 * PlayerManager with the caster's ranking. PlayDown stores the hit data, hides the local player's
 * warning marker and starts Event_FinishDown. That coroutine plays the particle, waits 0.2 s, then
 * either stops the car for debuffTime with a sound and star explosion or, when the car has a
 * shield, plays only a shield explosion. While isRotate is true, Update realigns this object to
 * the car's heading every 0.1 s. Reset clears rotation and calls SetMove(true) on the controller.
 */
#define NO_DEBUG

using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3.Library;
using Revolt3.Race.Item;
using Revolt3.Effect;

namespace Revolt3.Car
{
public class CarEvent_Star : MonoBehaviour
{
//===============================================================================
	private CarController	controller			= null;

    private float           debuffTime          = 0f;
    private bool            isRotate            = false;
    private float           updateRotateTime    = 0;
    private Star.TableData  upData_;
    private Star.TableData  downData_;

    [SerializeField] private ParticleSystem Particle_;

//===============================================================================
	private void Start()
	{
		controller = GetComponentInParent<CarController>();
        if (Particle_) Particle_.gameObject.SetActive(false);
	}


//===============================================================================
	private void Update()
	{
        if (isRotate == false) return;

        if (updateRotateTime > Time.time) return;

        UpdateRotation();
    }


//===============================================================================
    private void UpdateRotation()
    {
        // Throttles realignment to at most ten times per second.
        updateRotateTime = Time.time + 0.1f;

        Vector3     forward = controller.transform.forward;
        // Dropping the vertical part keeps only yaw, so the object stays level when the car
        // pitches on slopes.
        forward.y = 0;
        transform.rotation = Quaternion.LookRotation(forward);
    }


//===============================================================================
    public void Use( Star.TableData _data, int _Ranking )
    {
        upData_ = _data;
        Singleton<PlayerManager>.Instance.PlayEvent_StarDown( this, _data, _Ranking );
    }


//===============================================================================
    public void PlayDown( Star.TableData _Data )
    {
        this.downData_ = _Data;
        if( ( controller.ControlType == CarInfo.Control.LocalPlayer ) && ( UISystem.uStage.UI != null ) )
            UISystem.uStage.UI.DisplayWarningMarker( false );
        StartCoroutine( this.Event_FinishDown() );
    }

    public IEnumerator Event_FinishDown()
    {
        Particle_.gameObject.SetActive( true );
        // Stopping first makes Play restart the effect from its beginning even if it was still
        // running.
        Particle_.Stop();
        Particle_.Play();
        yield return new WaitForSeconds( 0.2f );

        // A shield absorbs the hit: no stop, no sound, only the shield explosion.
        if ( controller.UseShield == false )
        {
            controller.StopMove( downData_.debuffTime, true );
            SoundMgr.Instance.PlayOnce( controller.gameObject, SoundMgr.eItemSound.Roket_Down );
            GameManager.Instance.RaceManager.EffectManager.Play( EffectType.StarExplosion,
                    Vector3.up, Quaternion.identity, this.transform, null );
        }
        else
        {
            GameManager.Instance.RaceManager.EffectManager.Play( EffectType.ShieldExplosion,
                    Vector3.up, Quaternion.identity, this.transform, null );
        }

        Particle_.gameObject.SetActive( false );
    }


//===============================================================================
    public void Reset()
    {
        isRotate = false;
        // Restore Carcontroller
        if (controller)
        {
            controller.SetMove(true);
        }
    }

}}
