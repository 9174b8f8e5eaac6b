/*
 * Shows a country's flag, loaded from the asset bundle by its upper-cased code, and the code
 * itself when a label is assigned.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Library;

namespace UISystem.UserInfo
{
    using Revolt3;

    public class uCountry : MonoBehaviour
    {
        [SerializeField]
        private UILabel labFlagTitle_;
        [SerializeField]
        private MyUITexture flag_;


        public void Set(string _country)
        {
            // The code is upper-cased for the asset path, so "ab" and "AB" load the same flag.
            flag_.mainTexture = BundleMgr.Ins.LoadAsset(Values.MakeString("UI/NationFlag/", _country.ToUpper()), typeof(Texture)) as Texture;

            if (labFlagTitle_ != null)
            {
                labFlagTitle_.text = _country.ToUpper();
            }
        }

        /// <summary>
        /// Drops both references, so a later Set would fail on flag_.
        /// </summary>
        public void Release()
        {
            labFlagTitle_ = null;
            flag_ = null;
        }

        void OnDestroy()
        {
            Release();
        }
    }
}
