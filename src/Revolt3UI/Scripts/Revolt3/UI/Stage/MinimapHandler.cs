/*
 * Moves one minimap marker per player slot over a track's minimap texture. Init loads the texture
 * named after the track's map and length, sizes it to its pixels, and works out pixels per world
 * unit from the track's real bounds. After that, Update repositions the markers each frame until
 * MoveRobby clears the flag. World x maps to marker x and world z to marker y, both measured from
 * the bounds' start corner.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Car;

namespace Revolt3.UI.Stage
{
	public class MinimapHandler : UIHandler 
	{
		[SerializeField]
		private UITexture minimapImage;
		public List<GameObject> markers;

		private float minimapWidth = 0;
		private float minimapHeight = 0;
		private Vector2 leftTop;
		private Vector2 rightBottom;
		private Vector2 mapRatio;
		private const float markerCenterHeight = 11.5f;
		private Info[] positionList;
		private bool isStartedRace;
		private Vector3 Pos;

		public struct Info
		{
			public bool IsVisible;
			public Transform Tran;
			public bool IsLocalPlayer;
		}

		void OnDestroy()
		{
			if (isStartedRace)
			{
				isStartedRace = false;
			}
		}

		public void Init () 
		{
			MyData.Data.RV3_TrackTable table = MapManager.Instance.GetCurTrackTable();

			minimapImage.mainTexture = ResourceManager.Instance.LoadMinimapTexture(Values.MakeString(table.MapName.ToString(), "_", table.TrackLength.ToString()));
			minimapImage.MakePixelPerfect();

			minimapWidth = minimapImage.localSize.x;
			minimapHeight = minimapImage.localSize.y;

			leftTop = new Vector2(table.RealMapStartX, table.RealMapStartZ);
			rightBottom = new Vector2(table.RealMapEndX, table.RealMapEndZ);

			// Spans are truncated to whole units before the ratio is taken: a 256-pixel-wide image
			// over a 512.7 span gives 256 / 512 = 0.5.
			float mapWidthLength = (int)Mathf.Abs(leftTop.x - rightBottom.x);
			float mapHeightLength = (int)Mathf.Abs(leftTop.y - rightBottom.y);

			mapRatio = new Vector2(minimapWidth / mapWidthLength, minimapHeight / mapHeightLength);

			positionList = new Info[Constants.MaxPlayer];
			Revolt3.Library.Singleton< PlayerManager >.Instance.GetPlayersPosition(ref positionList);

			isStartedRace = true;
		}

		public override void Reset() 
		{
			gameObject.SetActive(true);
		}

		public void MoveRobby()
		{
			isStartedRace = false;
		}

		void Update()
		{
			if (isStartedRace)
			{
				DisplayMarkers();
			}
		}

		void DisplayMarkers()
		{
			// markers is indexed by slot, so it needs an entry for every slot in positionList.
			for (int i = 0; i < positionList.Length; i++)
			{
				if (positionList[i].IsVisible)
				{
					if (markers[i].activeSelf == false)
					{
						markers[i].SetActive(true);
					}

					if (positionList[i].Tran == null)
					{
						continue;
					}

					// With leftTop.x at -156 and a ratio of 0.5, a car at x 100 lands at (100 +
					// 156) × 0.5 = 128.
					float markerPosX = (positionList[i].Tran.position.x - leftTop.x) * mapRatio.x;
					float markerPosZ = (positionList[i].Tran.position.z - leftTop.y) * mapRatio.y;

					markers[i].transform.localPosition = new Vector3(markerPosX, markerPosZ, 0);

					if (positionList[i].IsLocalPlayer)
					{
						// Only the local player's marker turns, by the negative of the car's yaw,
						// around the screen axis.
						Pos.z = -positionList[i].Tran.rotation.eulerAngles.y;
						markers[i].transform.rotation = Quaternion.Euler(Pos);
					}
				}
				else
				{
					if (markers[i].activeSelf)
					{
						markers[i].SetActive(false);
					}
				}
			}
		}
	}
}
