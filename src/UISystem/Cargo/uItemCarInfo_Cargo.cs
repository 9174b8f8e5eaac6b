/*
 * Loads and shows a car icon for a car-info item. It prefers a PNG saved under the persistent data
 * path for the current user; otherwise it loads the icon from resources and an asset bundle.
 * finishLoad_ records whether the texture is showing, so OnEnable restarts the load only when a
 * car is set and the last load has not finished. The icon uses the normal shader for owned cars
 * and the gray shader otherwise.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using AssetBundles;

namespace UISystem.Cargo
{
    public class uItemCarInfo_Cargo : uItemCarInfo_Mode
    {
        [SerializeField] private GameObject objCarInfo_ = null;
        [SerializeField] protected Shader carShaderNormal_ = null;		//차고 확인용
        [SerializeField] protected Shader carShaderGray_ = null;		//차고 확인용

        private bool finishLoad_;

        void OnEnable()
        {
            if (carTable_ != null && !finishLoad_)
            {
                SetCarTexture();
            }
        }

        protected override void SetCarTexture()
        {
            CoroutineMgr.StartCoroutine(CorReadCarTexture());
        }

        private IEnumerator CorReadCarTexture()
        {
            // Hides the texture and clears finishLoad_ until a load completes.
            SetActiveCarTexture(false);

            //캐시디렉토리
            string _filePath = Values.MakeString(Application.persistentDataPath, "/GARAGE/", GameManager.Instance.UserData.UUID.ToString(), "/", carTable_.BodyTable.CarBodyIcon, ".png");

            if (!System.IO.File.Exists(_filePath))
            {
                string loadPath = Values.MakeString(Constants.PrefabPath.CarIcon, carTable_.BodyTable.CarBodyIcon);
                // The Resources texture is assigned first; the bundle callback then replaces it
                // and shows the texture.
                carTex_.mainTexture = Resources.Load(loadPath) as Texture;
                yield return CoroutineMgr.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(loadPath,
                (_go) =>
                {
                    carTex_.mainTexture = _go as Texture;
                    SetActiveCarTexture(true);
                    // The bundle is unloaded once its texture has been taken.
                    BundleMgr.UnloadAssetBundle(Values.MakeString(Constants.PrefabPath.CarIcon, carTable_.BodyTable.CarBodyIcon), false);
                },
                typeof(Texture)));
            }
            else
            {
                //저장해둔 파일 호출
                WWW www = new WWW("file:///" + _filePath);

                // The coroutine resumes once the saved file has been read.
                yield return www;

                Texture2D texWWW = www.texture;
                texWWW.name = "WWW";
                carTex_.mainTexture = texWWW;

                SetActiveCarTexture(true);
            }
        }

        private void SetActiveCarTexture(bool _active)
        {
            finishLoad_ = _active;
            carTex_.cachedGameObject.SetActive(_active);
            if (_active)
            {
                carTex_.shader = GameManager.Instance.UserData.CheckHaveCar(carTable_.CarJointID) ? carShaderNormal_ : carShaderGray_;
            }
        }

        public void SetActiveCarInfo(bool _active)
        {
            objCarInfo_.SetActive(_active);
        }

        public override void Release()
        {
            base.Release();
            objCarInfo_ = null;
        }
    }
}
