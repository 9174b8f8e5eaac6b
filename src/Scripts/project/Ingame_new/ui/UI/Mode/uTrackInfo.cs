/*
 * Shows one track's details: road type with its box sprite and localized name, lap count, length
 * class, a large track image loaded from an asset bundle, and a minimap sized to fit a fixed box.
 * Set, its only method, returns at once when given no table, so earlier content stays on screen.
 * The optional flag toggles a completion marker when that object is assigned.
 */
using UnityEngine;

namespace UISystem.Mode
{
    /// <summary>
    /// 트랙정보
    /// </summary>
    public class uTrackInfo : MonoBehaviour
    {
        [SerializeField]
        private MyUITexture texMap_;
        [SerializeField]
        private MyUITexture texMinimap_;
        [SerializeField]
        private UISprite trackTypeBg_;
        [SerializeField]
        private UILabel labTrackType_;
        [SerializeField]
        private GameObject objComplete_;
        [SerializeField]
        private UILabel lapLength_;
        [SerializeField]
        private UILabel labLaps_;

        /// <summary>
        /// 트랙 정보를 셋팅한다(UI가 만들어진 다음에 사용 가능함)
        /// </summary>
        /// <param name="_trackTable"></param>
        /// <param name="_lap"></param>
        /// <param name="_retry">완료체크표시를 사용할것인지(재도전 상점용)</param>
        public void Set(MyData.Data.RV3_TrackTable _trackTable, int _lap, bool _retry = false)
        {
            if(_trackTable == null)
            {
                return;
            }

            // Any track type other than Onroad is shown as offroad.
            if(_trackTable.TrackType == MyData.Data.eTrackType.Onroad)
            {
                trackTypeBg_.spriteName = "onload_box";
                labTrackType_.text = Revolt3.GameManager.GetString(Revolt3.Constants.STR.Onroad);
            }
            else
            {
                trackTypeBg_.spriteName = "offload_box";
                labTrackType_.text = Revolt3.GameManager.GetString(Revolt3.Constants.STR.Offroad);
            }

            // The "0" format prints the whole number with no padding, so 3 becomes "3".
            labLaps_.text = _lap.ToString("0");

            // Short and Middle map to their own strings; every other length value falls through to
            // the long one.
            if (_trackTable.TrackLength == MyData.Data.eTrackLengthType.Short)
            {
                lapLength_.text = Revolt3.Constants.STR.DISTANCE_SHORT;
            }
            else if (_trackTable.TrackLength == MyData.Data.eTrackLengthType.Middle)
            {
                lapLength_.text = Revolt3.Constants.STR.DISTANCE_MIDDLE;
            }
            else
            {
                lapLength_.text = Revolt3.Constants.STR.DISTANCE_LONG;
            }

            string path = Revolt3.Constants.PrefabPath.TrackImg + _trackTable.TrackImage;
            // Whatever the loader returns is assigned at once; when the load finishes, the
            // callback replaces it with the loaded texture and unloads the bundle for the same
            // path, which the lambda captures.
            texMap_.mainTexture = RV3Tools.LoadAssetAsync(path,
            (Object _go) =>
            {
                Texture tex = _go as Texture;
                texMap_.mainTexture = tex;
                Revolt3.BundleMgr.UnloadAssetBundle(path, true);
            },
            typeof(Texture)) as Texture;

            // The minimap name is the map name and the length type joined by an underscore.
            texMinimap_.mainTexture = ResourceManager.Instance.LoadMinimapTexture(Values.MakeString(_trackTable.MapName.ToString(), "_", _trackTable.TrackLength.ToString()));

            float width = _trackTable.MinimapImageWidth;
            float height = _trackTable.MinimapImageHeight;

            // The scale keeps the aspect ratio while fitting 145 wide by 100 high. A 200 x 120
            // image first gets 100/120 = 0.833, which still leaves it 166.7 wide, so the scale
            // becomes 145/200 = 0.725 and the result is 145 x 87.
            float scale = 1f;
            if (height > 100f)
            {
                scale = 100f / height;
            }

            if (width * scale > 145f)
            {
                scale = 145f / width;
            }

            texMinimap_.width = (int)(width * scale);
            texMinimap_.height = (int)(height * scale);

            if (objComplete_)
            {
                objComplete_.SetActive(_retry);
            }
        }
    }
}
