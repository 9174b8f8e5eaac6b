/*
 * Fills a track info panel from a track table row and a lap count with the name, direction, length
 * class, onroad or offroad badge, preview image and minimap. OnEnable sets the fixed titles each
 * time the panel becomes active, independent of SetInfo. The preview image arrives asynchronously
 * from a bundle, while the minimap texture is assigned immediately.
 */
using Revolt3;
using MyData.Data;
using UnityEngine;

namespace UISystem
{
	public class uSelectTrackInfo : MonoBehaviour
	{

		[SerializeField]
		private UILabel labTitle_Direction_;
		[SerializeField]
		private UILabel labTitle_Distance_;
		[SerializeField]
		private UILabel labTitle_Laps_;

		[SerializeField]
		private UILabel labDirection_;
		[SerializeField]
		private UILabel labDistance_;
		[SerializeField]
		private UILabel labLaps_;


		[SerializeField]
		private UILabel labTrackName_;
		[SerializeField]
		private MyUITexture texCar_;
		[SerializeField]
		private MyUITexture texMinimap_;

		[SerializeField]
		UISprite trackTypeBg_;
		[SerializeField]
		UILabel labTrackType_;



		public void SetInfo(RV3_TrackTable _trackTable, int _lap)
		{

			labTrackName_.text = GameManager.GetEnumString(_trackTable.MapName.ToString());
			labDirection_.text = GameManager.GetEnumString(_trackTable.Direction.ToString());
			
			// Any length other than Short or Middle shows as long.
			if (_trackTable.TrackLength == eTrackLengthType.Short)
				labDistance_.text = Constants.STR.DISTANCE_SHORT;
			else if (_trackTable.TrackLength == eTrackLengthType.Middle)
				labDistance_.text = Constants.STR.DISTANCE_MIDDLE;
			else
				labDistance_.text = Constants.STR.DISTANCE_LONG;


			string tempStr = Constants.PrefabPath.TrackImg + _trackTable.TrackImage;
			// The load coroutine runs on this component; once the texture is taken from the
			// request, its bundle is unloaded.
			StartCoroutine(BundleMgr.Ins.LoadAssetAsync(tempStr, (request) =>
			{
				Texture tex = request.GetAsset<Texture>();
				texCar_.mainTexture = tex;
				BundleMgr.UnloadAssetBundle(tempStr, true);
			}, typeof(Texture)));


			// Any type other than Onroad gets the offroad badge.
			if (_trackTable.TrackType == eTrackType.Onroad)
			{
				trackTypeBg_.spriteName = "onload_box";
				labTrackType_.text = GameManager.GetString(Constants.STR.Onroad);
			}
			else
			{
				trackTypeBg_.spriteName = "offload_box";
				labTrackType_.text = GameManager.GetString(Constants.STR.Offroad);
			}

			labLaps_.text = _lap.ToString("0");


			// The minimap key joins the map name and length names with an underscore, and the
			// table's size is then shown at 60% scale.
			texMinimap_.mainTexture = ResourceManager.Instance.LoadMinimapTexture(Values.MakeString(_trackTable.MapName.ToString(), "_", _trackTable.TrackLength.ToString()));
			texMinimap_.width = (int)_trackTable.MinimapImageWidth;
			texMinimap_.height = (int)_trackTable.MinimapImageHeight;
			texMinimap_.cachedTransform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		}


		void OnEnable()
		{
			labTitle_Direction_.text = (GameManager.GetString(Constants.STR.Direction));
			labTitle_Distance_.text = (GameManager.GetString(Constants.STR.Distance));
			labTitle_Laps_.text = (GameManager.GetString(Constants.STR.Laps));
		}
	}
}
