/*
 * Prepares the car's projector shadow at Start. It finds the Projector in the children and the
 * CarController in the parents, places the projector above the car, and excludes the Default and
 * CarBody layers from it. It then gives the projector its own material copy and records its
 * starting aspect ratio, size, rotation and alpha.
 */
using UnityEngine;

namespace Revolt3.Car
{
    public class CarShadow : MonoBehaviour
    {
        [Range(0, 1)]
        [SerializeField]
        private float Scale = 0.5f;

        private Projector Shadow;
        private CarController CarControl;
        private Transform Target;

        private float initRatio;
        private float initSize;
        private Quaternion initRot;
        private float initAlpha;

        void Start()
        {
            Shadow = GetComponentInChildren<Projector>();
            CarControl = GetComponentInParent<CarController>();
            Target = CarControl.transform;

            initRatio = Shadow.aspectRatio;
            initSize = Shadow.orthographicSize;
            // Places the projector 0.8 units above its parent, and initRot points it straight
            // down.
            Shadow.transform.localPosition = new Vector3(0, 0.8f, 0);
            initRot = Quaternion.Euler(90.0f, 0, 0);
            // The |= adds these layers to any already ignored, so the shadow is not drawn on the
            // default layer or on car bodies.
            Shadow.ignoreLayers |= Constants.LayerMask.Default | Constants.LayerMask.CarBody;
            if (Shadow.material != null)
            {
                string shaderName = Shadow.material.shader.name;
                if (!shaderName.Contains("Standard") && !shaderName.Contains("Mobile/") && !shaderName.Contains("Legacy Shaders/"))
                {
                    Shadow.material.shader = Shader.Find(shaderName);
                }

                // The copy keeps changes to this material from reaching other projectors that
                // share the original.
                Shadow.material = (Material)Instantiate(Shadow.material);
                // Example: an _Alpha of 0.6 stores 0.55.
                initAlpha = Shadow.material.GetFloat("_Alpha") - 0.05f;
            }
            else
            {
                Debug.LogError("CarShadow : Shadow.material == null : Name = " + this.CarControl.name);
            }
        }

        /// <summary>
        /// 그림자 보임여부
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetMeshVisible(bool isVisible)
        {
            // Shadow is set only in Start, so calls made before then change nothing.
            if(this.Shadow != null)
            {
                this.Shadow.gameObject.SetActive(isVisible);
            }
        }
    }
}
