/*
 * Keeps the car's wheel renderers in a serialized list. Awake caches their transforms in WheelObj.
 * The other methods show or hide the wheels, or give every wheel one tire material loaded by name.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Revolt3.Car
{
    [System.Serializable]
    public class CarModelWheels : MonoBehaviour
    {
        public List<MeshRenderer> WheelMesh = new List<MeshRenderer>();
        public Transform[] WheelObj { get; private set; }

        void Awake()
        {
            // The array is sized once, from the list as it stands at Awake; later list changes are
            // not reflected. A null entry makes the copy throw.
            WheelObj = new Transform[this.WheelMesh.Count];
            for (int i = 0; i < WheelObj.Length; ++i)
            {
                WheelObj[i] = WheelMesh[i].transform;
            }
        }

        /// <summary>
        /// 바퀴 보임여부
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetMeshVisible(bool isVisible)
        {
            for(int i = 0; i < WheelMesh.Count; ++i)
            {
                if (this.WheelMesh[i] != null)
                {
                    this.WheelMesh[i].gameObject.SetActive(isVisible);
                }
            }
        } 

        public void SetTireMaterial(string _name)
        {
            // Every wheel receives the same material object, so a change to it shows on all
            // wheels.
            ProceduralMaterial mat = ResourceManager.Instance.LoadTireMaterial(_name);
            for (int i = 0; i < WheelMesh.Count; ++i)
            {
                WheelMesh[i].material = mat;
            }
        }
    }
}
