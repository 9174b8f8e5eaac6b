/*
 * Builds a car's visible body from three pooled parts: a frame, a control piece and an operation
 * piece, each taken from ResourceManager and parented under this object. ChangeJointTable drives a
 * full rebuild. Init fetches both paint tables, swaps the frame and calls OnLoadOperationPrefab
 * and OnLoadControlPrefab. Each of those loads a prefab, makes all of its mesh renderers share one
 * ProceduralMaterial, and pushes the table's ten colours into it. SetOperationDecal and
 * SetControlDecal later reload a prefab only when its name changes, and otherwise only repaint.
 * IsInGame_, set in Init, picks the in-race or out-of-race prefab paths for every load that
 * follows.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Revolt3.Car
{
    /// <summary>
    /// Holds references to the three live part objects and the last paint tables applied, so later
    /// decal calls can choose between reloading a part and only repainting it.
    /// </summary>
    [Serializable]
    public class CarModelFrame : MonoBehaviour
    {
        /// <summary>
        /// Replaced by a pooled instance in Init, and handed back to ResourceManager in Init or
        /// Release.
        /// </summary>
        [SerializeField]
        private GameObject frameMesh;
        [SerializeField]
        private GameObject controlMesh;
        [SerializeField]
        private GameObject operationMesh;

        #region private
        // animator
        private Animator controlAni_;
        /// <summary>
        /// Set only by out-of-race loads; the in-race branches and any part reload leave these
        /// null.
        /// </summary>
        private Animator operationAni_;
        /// <summary>
        /// All mesh renderers under the loaded part, gathered so that they can all be given the
        /// same material.
        /// </summary>
        private MeshRenderer[] controlRender_ = null;
        private MeshRenderer[] operationRender_ = null;
        /// <summary>
        /// The first renderer's material instance, shared by every renderer of the part; null when
        /// that material is not a ProceduralMaterial, in which case the painting methods do
        /// nothing.
        /// </summary>
        private ProceduralMaterial controlSubstance_ = null;
        private ProceduralMaterial operationSubstance_ = null;

        private int carID = 0;
        /// <summary>
        /// The last table applied to each part, compared with new tables in SetOperationDecal and
        /// SetControlDecal.
        /// </summary>
        private MyData.Data.RV3_CarOperationPaintTable OperationPaintTable_ = null;
        private MyData.Data.RV3_CarControlPaintTable ControlPaintTable_ = null;
        
        /// <summary>
        /// Defaults to true until Init reads the race mode.
        /// </summary>
        private bool IsInGame_ = true;                              // 레이스에 진입했나
        #endregion

        /// <summary>
        /// Sizes the nitro trigger boxes from the car body box. The first child BoxCollider on the
        /// CarColliderBox layer gives size times its own localScale, component by component; parent
        /// scales are not included. NitroMe boxes take that size exactly. NitroRearMissTarget boxes
        /// take it widened by 3.5 on x. Example: size (2,1,4) and scale (1,1,1.5) give carSize
        /// (2,1,6), so the rear-miss box becomes (5.5,1,6).
        /// </summary>
        public void SetRearMissColliderScale()
        {
            BoxCollider[] boxs = this.gameObject.GetComponentsInChildren<BoxCollider>();
            // Stays (1,1,1) if no body box is found.
            Vector3 carSize = Vector3.one;
            for (int i = 0; i < boxs.Length; ++i)
            {
                if (boxs[i].gameObject.layer == Constants.Layer.CarColliderBox)
                {
                    Vector3 size = boxs[i].size;
                    Vector3 scale = boxs[i].transform.localScale;
                    carSize = new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z); ;
                    break;
                }
            }
            for (int i = 0; i < boxs.Length; ++i) 
            {
                if (boxs[i].CompareTag(Constants.Tag.NitroMe))
                {
                    // Scale is reset to one so that the size alone sets the box's extent.
                    boxs[i].transform.localScale = Vector3.one; ;
                    boxs[i].size = carSize;
                }
                else if (boxs[i].CompareTag(Constants.Tag.NitroRearMissTarget))
                {
                    boxs[i].transform.localScale = Vector3.one;
                    boxs[i].size = new Vector3(carSize.x + 3.5f, carSize.y, carSize.z);
                }
            }
        }

        // 카 프레임 Coordinate 위치
        public Transform CarObjCenter = null;

        // 차 라인 변경
        public void ChangeJointTable(CarInfo v_CarInfo)
        {
            // Init rebuilds the parts from the same IDs and stores their tables. If DataManager
            // returns those same table objects, the two decal calls below return at once;
            // otherwise they reload or repaint.
            this.carID = v_CarInfo.CarTableID;
            this.Init(v_CarInfo);            
            this.SetOperationDecal(MyData.Data.DataManager.GetRV3_CarOperationPaintTable(v_CarInfo.OperationPrefabID));
            this.SetControlDecal(MyData.Data.DataManager.GetRV3_CarControlPaintTable(v_CarInfo.ControlPrefabID));
        }

        /// <summary>
        /// 차량 프레임, 컨트롤, 오퍼레이션 보임여부
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetMeshVisible(bool isVisible)
        {
            // Parts that are not loaded are skipped; wheels and the shadow have their own
            // SetMeshVisible.
            if(this.frameMesh != null)
            {
                this.frameMesh.SetActive(isVisible);
            }

            if (this.controlMesh != null)
            {
                this.controlMesh.SetActive(isVisible);
            }

            if (this.operationMesh != null)
            {
                this.operationMesh.SetActive(isVisible);
            }
        }

        void OnDestroy()
        {
            // Only drops references. The pooled objects go back to ResourceManager only through
            // Release or a reload.
            this.frameMesh = null;
            this.controlMesh = null;
            this.operationMesh = null;
            this.controlRender_ = null;
            this.operationRender_ = null;

            this.OperationPaintTable_ = null;
            this.ControlPaintTable_ = null;

            this.controlSubstance_ = null;
            this.operationSubstance_ = null;
            this.controlAni_ = null;
            this.operationAni_ = null;
        }

        void InitTransform(Transform transform)
        {
            // Puts the part at this object's origin with no rotation and unit scale, so every part
            // shares the car's local space.
            transform.parent = this.gameObject.transform;
            transform.localPosition = Values.vector3Zero_;
            transform.localRotation = Values.rotateZero_;
            transform.localScale = Values.vector3One_;
        }

        // 초기화
        void Init(CarInfo v_CarInfo)
        {
            // A race mode of None means no race is running, and the out-of-race prefab paths are
            // used.
            this.IsInGame_ = GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.None;

            this.OperationPaintTable_ = MyData.Data.DataManager.GetRV3_CarOperationPaintTable(v_CarInfo.OperationPrefabID);
            this.ControlPaintTable_ = MyData.Data.DataManager.GetRV3_CarControlPaintTable(v_CarInfo.ControlPrefabID);

            if(this.frameMesh != null)
            {
                // The previous frame is returned to the pool first, so repeated Init calls do not
                // leave frames behind.
                ResourceManager.Instance.ReleaseCarFrame(this.frameMesh);
                this.frameMesh = null;
            }

            if (this.IsInGame_)
            {
                // With the NOT_DRAW_CAR_INFRAME option on in a race, no frame is loaded, and
                // CarObjCenter below keeps its earlier value.
                this.frameMesh = (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME)) ?
                    null : ResourceManager.Instance.GetCarFrame(Constants.PrefabPath.FrameInGame + v_CarInfo.FramePrefabName);
            }
            else
            {
                this.frameMesh = ResourceManager.Instance.GetCarFrame(Constants.PrefabPath.FrameOutGame + v_CarInfo.FramePrefabName);
            }

            if (this.frameMesh != null)
            {
                Transform Mytr = frameMesh.transform;
                this.InitTransform(Mytr);

                // CarObjCenter is the frame's child named "Car_Coordinate", or null if the frame
                // has no such child.
                this.CarObjCenter = Mytr.FindChild("Car_Coordinate");
            }

            // In a race with that option on, the operation part is not reloaded either. The
            // control part is loaded in every case.
            if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME))
            {
                // 아웃게임일 때 
                if (!this.IsInGame_)
                {
                    this.OnLoadOperationPrefab(this.OperationPaintTable_);                
                }
            }
            else
            {
                this.OnLoadOperationPrefab(this.OperationPaintTable_);
            }
            this.OnLoadControlPrefab(this.ControlPaintTable_);
        }

        // 해제
        public void Release()
        {
            // Returns each loaded part to its ResourceManager pool and clears the cached
            // renderers, materials and tables. Init or ChangeJointTable must run before the parts
            // are shown again.
            if (this.frameMesh != null)
            {
                ResourceManager.Instance.ReleaseCarFrame(this.frameMesh);
                this.frameMesh = null;
            }
            if (this.controlMesh != null)
            {
                ResourceManager.Instance.ReleaseCarControl(this.controlMesh);
                this.controlMesh = null;
            }
            if (this.operationMesh != null)
            {
                ResourceManager.Instance.ReleaseCarOperation(this.operationMesh);
                this.operationMesh = null;
            }
            this.controlRender_ = null;
            this.operationRender_ = null;

            this.OperationPaintTable_ = null;
            this.ControlPaintTable_ = null;

            this.controlSubstance_ = null;
            this.operationSubstance_ = null;
        }

        #region AnimationMethod
        /// <summary>
        /// Dereferences both animators, so it needs both parts to have been loaded out of race,
        /// which is the only path that sets them.
        /// </summary>
        public void SetActive_Animator(bool _active)
        {
            this.controlAni_.enabled = _active;
            this.operationAni_.enabled = _active;

            this.controlAni_.applyRootMotion = _active;
            this.operationAni_.applyRootMotion = _active;
        }
        public void PlayAni_Operation(DelegateDefault _callback)
        {
            // The hash of the full state path, compared later with fullPathHash to tell when this
            // state is playing.
            int hash = Animator.StringToHash("Base Layer.Frame_OP");
            StartCoroutine(this.CorPlayAni(this.operationAni_, hash, _callback));
        }
        public void PlayAni_Control(DelegateDefault _callback)
        {
            int hash = Animator.StringToHash("Base Layer.Frame_Con");
            StartCoroutine(this.CorPlayAni(this.controlAni_, hash, _callback));
        }
        /// <summary>
        /// Runs the state and waits, checking once per fixed step, first until the animator has
        /// entered the state and then until it has left it. Only after that does it invoke the
        /// callback and disable the animator. If the state is never entered, the coroutine keeps
        /// waiting.
        /// </summary>
        private IEnumerator CorPlayAni(Animator _animator, int _hash, DelegateDefault _callback)
        {
            // The animator is enabled here because it may have been left disabled by a previous
            // run or by SetActive_Animator.
            _animator.enabled = true;
            _animator.SetBool("Play", true);
            _animator.Play(_hash);
            while (_animator.GetCurrentAnimatorStateInfo(0).fullPathHash != _hash)
            {
                yield return new WaitForFixedUpdate();
            }
            while (_animator.GetCurrentAnimatorStateInfo(0).fullPathHash == _hash)
            {
                yield return new WaitForFixedUpdate();
            }
            if (_callback != null)
            {
                _callback();
            }
            _animator.enabled = false;
        }
#endregion

        #region SetActive
        // 활성화
        public void SetSetActive(bool v_Visible)
        {
            // Same effect as SetMeshVisible; parts that are not loaded are skipped.
            if (this.frameMesh != null)
            {
                this.frameMesh.SetActive(v_Visible);
            }
            if (this.controlMesh != null)
            {
                this.controlMesh.SetActive(v_Visible);
            }
            if (this.operationMesh != null)
            {
                this.operationMesh.SetActive(v_Visible);
            }
        }
        #endregion

        #region OperationPaintTable
        /// <summary>
        /// A null table, or the table already stored, is ignored. A different prefab name, or no
        /// stored table, triggers a full reload, which also paints. Otherwise only the colours are
        /// reapplied. Example: going from a table with prefab "A" to another with prefab "A" but
        /// new colours only repaints.
        /// </summary>
        public void SetOperationDecal(MyData.Data.RV3_CarOperationPaintTable _Table)
        {
            if (_Table == null)
            {
                return;
            }
            if (this.OperationPaintTable_ == _Table)
            {
                return;
            }
            if (this.OperationPaintTable_ == null || this.OperationPaintTable_.OperationPrefab != _Table.OperationPrefab)
            {
                this.OnLoadOperationPrefab(_Table);
            }
            else
            {
                this.OnLoadOperationPainting(_Table);
            }
            // Stored after the load so that the next call compares against it.
            this.OperationPaintTable_ = _Table;
        }

        // 오퍼레이션 프리팹 처리
        private void OnLoadOperationPrefab(MyData.Data.RV3_CarOperationPaintTable _Table)
        {
            // A null table leaves the current part as it is.
            if (_Table == null)
            {
                return;
            }
            // 인게임 변경
            if (this.operationMesh != null)
            {
                // The old part goes back to the pool first. Its animator is cleared because it
                // belonged to that object.
                ResourceManager.Instance.ReleaseCarOperation(this.operationMesh);
                this.operationMesh = null;
                this.operationAni_ = null;
            }
            if (this.IsInGame_)
            {
                // In-race prefabs use the table's name with its last character replaced by "1",
                // for example "Op_5" becomes "Op_1". An empty name makes Substring throw
                // ArgumentOutOfRangeException.
                string opPrefab = _Table.OperationPrefab.Substring(0, _Table.OperationPrefab.Length - 1) + "1";
                this.operationMesh = ResourceManager.Instance.GetCarOperation(Constants.PrefabPath.OperationInGame + opPrefab);
                if (this.operationMesh != null)
                {
                    this.InitTransform(this.operationMesh.transform);
                    this.operationRender_ = this.operationMesh.GetComponentsInChildren<MeshRenderer>();
                }
                else
                {
                    Debug.LogError("CarModelFrame : Awake : InGame operationMesh == null  : Mesh Name(" + opPrefab + ")");
                }

                // Renderer.material gives a per-renderer instance. Assigning the first one to
                // every renderer makes all of them share it, so a single rebuild repaints the
                // whole part.
                if (this.operationRender_ != null && this.operationRender_.Length > 0)
                {
                    this.operationSubstance_ = this.operationRender_[0].material as ProceduralMaterial;
                    for (int i = 0; i < this.operationRender_.Length; ++i)
                    {
                        this.operationRender_[i].material = this.operationSubstance_;
                    }
                }
            }
            // 아웃게임 변경
            else
            {
                // Out of race, the full table name is used and the part's Animator is picked up
                // for PlayAni_Operation.
                this.operationMesh = ResourceManager.Instance.GetCarOperation(Constants.PrefabPath.OperationOutGame + _Table.OperationPrefab);
                if (this.operationMesh != null)
                {
                    this.InitTransform(this.operationMesh.transform);
                    this.operationRender_ = this.operationMesh.GetComponentsInChildren<MeshRenderer>();
                    this.operationAni_ = this.operationMesh.GetComponent<Animator>();
                }
                else
                {
                    Debug.LogError("!!! OperationOutGame : operationMesh == null : " + _Table.OperationPrefab);
                }
                if (this.operationRender_ != null && this.operationRender_.Length > 0)
                {
                    this.operationSubstance_ = this.operationRender_[0].material as ProceduralMaterial;
                    for (int i = 0; i < this.operationRender_.Length; ++i)
                    {
                        this.operationRender_[i].material = this.operationSubstance_;
                    }
                }
            }

            // Paints in both branches, so a fresh load always shows the table's colours.
            this.OnLoadOperationPainting(_Table);
        }
        // 오퍼레이션 태이블 변경
        private void OnLoadOperationPainting(MyData.Data.RV3_CarOperationPaintTable _Table)
        {
            
            // Maps the table's colours 1 to 10 onto the Body_Color_01 to Body_Color_10 inputs,
            // converting each with ToColorARGB. RebuildTextures then regenerates the textures from
            // the new inputs.
            if (this.operationSubstance_ != null)
            {
                this.operationSubstance_.SetProceduralColor("Body_Color_01", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor1));
                this.operationSubstance_.SetProceduralColor("Body_Color_02", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor2));
                this.operationSubstance_.SetProceduralColor("Body_Color_03", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor3));
                this.operationSubstance_.SetProceduralColor("Body_Color_04", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor4));
                this.operationSubstance_.SetProceduralColor("Body_Color_05", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor5));
                this.operationSubstance_.SetProceduralColor("Body_Color_06", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor6));
                this.operationSubstance_.SetProceduralColor("Body_Color_07", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor7));
                this.operationSubstance_.SetProceduralColor("Body_Color_08", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor8));
                this.operationSubstance_.SetProceduralColor("Body_Color_09", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor9));
                this.operationSubstance_.SetProceduralColor("Body_Color_10", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor10));

                this.operationSubstance_.RebuildTextures();
            }
        }

        #endregion

        #region ControlPaintTable
        /// <summary>
        /// Works like SetOperationDecal for the control part: null or identical tables are ignored,
        /// a changed prefab name reloads, and anything else only repaints.
        /// </summary>
        public void SetControlDecal(MyData.Data.RV3_CarControlPaintTable _Table)
        {
            if (_Table == null)
            {
                return;
            }
            if (this.ControlPaintTable_ == _Table)
            {
                return;
            }
            if (this.ControlPaintTable_ == null || this.ControlPaintTable_.ControlPrefab != _Table.ControlPrefab)
            {
                this.OnLoadControlPrefab(_Table);
            }
            else
            {
                this.OnLoadControlPainting(_Table);
            }
            this.ControlPaintTable_ = _Table;
        }

        // 컨트롤 프리팹 처리
        private void OnLoadControlPrefab(MyData.Data.RV3_CarControlPaintTable _Table)
        {
            // Works like OnLoadOperationPrefab. In a race it also logs when no renderers are
            // found; out of race a missing mesh is not logged.
            if (_Table == null)
            {
                return;
            }
            if (this.controlMesh != null)
            {
                ResourceManager.Instance.ReleaseCarControl(this.controlMesh);
                this.controlMesh = null;
                this.controlAni_ = null;
            }
            if (this.IsInGame_)
            {
                // Same last-character-to-"1" rule as the operation part, for example "Con_3"
                // becomes "Con_1".
                string conPrefab = _Table.ControlPrefab.Substring(0, _Table.ControlPrefab.Length - 1) + "1";
                this.controlMesh = ResourceManager.Instance.GetCarControl(Constants.PrefabPath.ControlInGame + conPrefab);
                if (this.controlMesh != null)
                {
                    this.InitTransform(this.controlMesh.transform);
                    this.controlRender_ = this.controlMesh.GetComponentsInChildren<MeshRenderer>();
                }
                else
                {
                    Debug.LogError("CarModelFrame : Awake : InGame controlMesh == null  : Mesh Name("+conPrefab+")");
                }
                if (this.controlRender_ != null && this.controlRender_.Length > 0)
                {
                    this.controlSubstance_ = this.controlRender_[0].material as ProceduralMaterial;
                    for (int i = 0; i < this.controlRender_.Length; ++i)
                    {
                        this.controlRender_[i].material = this.controlSubstance_;
                    }
                }
                else
                {
                    Debug.LogError("CarModelFrame : Awake : Control == null  : car Name(" + conPrefab + ")");
                }
            }
            else
            {
                this.controlMesh = ResourceManager.Instance.GetCarControl(Constants.PrefabPath.ControlOutGame + _Table.ControlPrefab);
                if (this.controlMesh != null)
                {
                    this.InitTransform(this.controlMesh.transform);
                    this.controlRender_ = this.controlMesh.GetComponentsInChildren<MeshRenderer>();
                    // Only the out-of-race load sets controlAni_, which PlayAni_Control and
                    // SetActive_Animator rely on.
                    this.controlAni_ = this.controlMesh.GetComponent<Animator>();
                }
                if (this.controlRender_ != null && this.controlRender_.Length > 0)
                {
                    this.controlSubstance_ = this.controlRender_[0].material as ProceduralMaterial;
                    for (int i = 0; i < this.controlRender_.Length; ++i)
                    {
                        this.controlRender_[i].material = this.controlSubstance_;
                    }
                }
            }

            // Applies the colours right after the load, whichever path was taken.
            this.OnLoadControlPainting(_Table);
        }

        // 컨트롤 태이블 변경
        private void OnLoadControlPainting(MyData.Data.RV3_CarControlPaintTable _Table)
        {
            // The same ten-slot mapping as the operation part, using the control colours, then a
            // texture rebuild.
            if (this.controlSubstance_ != null)
            {
                this.controlSubstance_.SetProceduralColor("Body_Color_01", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor1));
                this.controlSubstance_.SetProceduralColor("Body_Color_02", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor2));
                this.controlSubstance_.SetProceduralColor("Body_Color_03", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor3));
                this.controlSubstance_.SetProceduralColor("Body_Color_04", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor4));
                this.controlSubstance_.SetProceduralColor("Body_Color_05", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor5));
                this.controlSubstance_.SetProceduralColor("Body_Color_06", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor6));
                this.controlSubstance_.SetProceduralColor("Body_Color_07", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor7));
                this.controlSubstance_.SetProceduralColor("Body_Color_08", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor8));
                this.controlSubstance_.SetProceduralColor("Body_Color_09", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor9));
                this.controlSubstance_.SetProceduralColor("Body_Color_10", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor10));

                this.controlSubstance_.RebuildTextures();
            }
        }

#endregion

    }
}
