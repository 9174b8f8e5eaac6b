/*
 * Shows and times the super booster state on a car. Start builds a glowing shell: a copy of the
 * body mesh with Mat, parented under gobEF, then hides gobEF. SetTable must supply data_ before
 * Use. Use shows the shell, turns on the controller's super-booster shield and sets endTime.
 * Update calls Finish once endTime passes; Reset calls it early. endTime equal to 0 marks the idle
 * state.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Race.Item;
using Revolt3.Library;

namespace Revolt3.Car
{
public class CarEvent_SuperBooster : MonoBehaviour
{
    public CarController Controller{ get; private set; }
    public Material     Mat;
	[SerializeField] GameObject gobEF;

    bool                    IsUse       = false;

    //=================== Work =============================
    SuperBooster.TableData  data_;

    /// <summary>
    /// Configured from the table's Torgue and boosterTime in SetTable.
    /// </summary>
    BoosterItem             booster     = new BoosterItem( Base.TYPE.SuperBooster, 0 );
    float                   endTime     = 0;

    void Start()
    {
        Controller  = GetComponentInParent<CarController>();
        MeshFilter  meshFilter = Controller.ModelBody.GetMeshFilter();

        if( meshFilter != null )
        {
            GameObject  go  = new GameObject( "_tmpMesh" );
            MeshFilter  newMeshFilter   = go.AddComponent<MeshFilter>();
            // Shares the body's mesh asset instead of duplicating it, so both renderers draw the
            // same geometry.
            newMeshFilter.sharedMesh    = meshFilter.sharedMesh;

            go.AddComponent<MeshRenderer>();

            go.GetComponent<Renderer>().material = Mat;
            go.transform.parent = gobEF.transform;
            go.transform.localPosition  = meshFilter.transform.localPosition;
            go.transform.localRotation  = meshFilter.transform.localRotation;
            // Scaled 1.1 so the shell sits just outside the body it copies.
            go.transform.localScale = new Vector3( 1.1f, 1.1f, 1.1f );
            go.layer    = Constants.Layer.SuperBooster;
        }

        gobEF.SetActive( false );
    }

    public void SetTable( SuperBooster.TableData _data )
    {
        data_ = _data;
        booster.Set( data_.Torgue, data_.boosterTime );
    }

	public void Use()
	{
        IsUse       = true;


        if( gobEF != null ) gobEF.SetActive( true );
        Controller.SetSuperBoosterShield( true );

        // SuperBooster 사용 시간
        endTime     = Time.time + data_.durationTime;
	}

    public void Reset()
    {
        Finish();
    }

    /// <summary>
    /// Finish resets endTime to 0, so this stops checking until the next Use.
    /// </summary>
    public void Update()
    {
        // 처음 상태라면
        if( endTime == 0 ) return;

        // 시간이 다 됐다면,
        if( endTime < Time.time ) { Finish(); return; }
    }

    void Finish()
    {
        IsUse       = false;
        endTime     = 0;

        if( gobEF != null ) gobEF.SetActive( false );
        if( Controller ) Controller.SetSuperBoosterShield( false );
    }
}}
