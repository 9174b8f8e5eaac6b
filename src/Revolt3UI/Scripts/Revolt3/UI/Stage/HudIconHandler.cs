/*
 * Places markers over boss cars during a race. Init fetches the player slots, gives each boss
 * entry the next marker from m_MarkerList in order, and starts a coroutine that runs once per
 * physics step until MoveLobby stops it. Each step compares every boss's SumRate with that of the
 * car in the last slot, shows the boss marker only while the difference is within 0.1, and sets
 * the marker's position and size from that difference. Positions come from the current camera's
 * viewport, mapped onto a 1280 by 720 canvas centred on zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3.Car;

namespace Revolt3.UI.Stage
{
	public class HudIconHandler : UIHandler
	{
		public struct INFO
		{
			public bool		IsUse;
			public bool		IsLocalPlayer;
			public CarController		CarCtrl;
			public GameObject	Marker;
		}

		INFO[]	m_HudList;

		public List<GameObject> m_MarkerList;

		const float MARKER_VIEW_LIMIT_VALUE = 0.48f;
		const float	MIN_CAR_SCALE_RATE = 0.3f;
		const float	MAX_CAR_SCALE_RATE = 1.0f;
		const float MIN_SHOW_RANGE_SUMRATE = -0.1f;
		const float MAX_SHOW_RANGE_SUMRATE = 0.1f;
		const float INTERPOLATION_POS_Y	   = 4.0f;

		const float CHECK_MARKER_SCALE_RATE = 0.05f;
		const float CHECK_MARKER_BOTTOM_DIST_RATE = -0.005f;

		public override void Reset() 
		{
			gameObject.SetActive(true);
		}

		public void Init ()
		{
			m_HudList = new INFO[Constants.MaxPlayer];

			// Every marker starts hidden; only those handed to boss entries are shown again.
			for(int i = 0; i < m_MarkerList.Count; ++i) {
				if( m_MarkerList[i] != null ) {
					m_MarkerList[i].SetActive( false );
				}
			}

			Revolt3.Library.Singleton< PlayerManager >.Instance.GetPlayersPosition(ref m_HudList);

			int markerIdx = 0;
			// Markers are assigned in slot order, so the list needs at least as many entries as
			// there are boss slots.
			for( int i = 0; i < m_HudList.Length; ++i )
			{
				if( !m_HudList[i].IsUse || !m_HudList[i].CarCtrl.IsBoss)
					continue;

				UISprite img = m_MarkerList[markerIdx].transform.FindChild("[49] Img").GetComponent<UISprite>();

				UILabel label = m_MarkerList[markerIdx].transform.FindChild("[99] Name").GetComponent<UILabel>();
				if(label) {
					label.text = string.Empty;
				}

				m_MarkerList[markerIdx].transform.localPosition = CalcUIPos(m_HudList[i].CarCtrl.transform.position);
				m_MarkerList[markerIdx].SetActive(true);

				m_HudList[i].Marker = m_MarkerList[markerIdx];

				markerIdx++;
			}

			// With no boss on track, the coroutine is never started.
			if( !markerIdx.Equals( 0 ) )
				StartCoroutine("BeginDisplayHudIconCoroutine");
		}

		public void MoveLobby()
		{
			StopCoroutine("BeginDisplayHudIconCoroutine");
		}

		IEnumerator BeginDisplayHudIconCoroutine ()
		{
			while(true)
			{
				DisplayMarkers();

				yield return new WaitForFixedUpdate();
			}
		}

		void	DisplayMarkers()
		{
			if (m_HudList[Constants.MaxPlayer-1].CarCtrl == null)
			{
				return;
			}

			float	lSumRate = m_HudList[ Constants.MaxPlayer-1 ].CarCtrl.SumRate;
			for( int i = 0; i < m_HudList.Length; ++i )
			{
				if( !m_HudList[i].IsUse || !m_HudList[i].CarCtrl.IsBoss)
					continue;

				float distRate = m_HudList[i].CarCtrl.SumRate - lSumRate;

				Vector3 pos = m_HudList[i].CarCtrl.transform.position;

				if ( distRate > MIN_SHOW_RANGE_SUMRATE && distRate < MAX_SHOW_RANGE_SUMRATE )
				{
					m_HudList[i].Marker.transform.localPosition = CalcUIPos(pos, distRate);
					m_HudList[i].Marker.transform.localScale = CalcUIScale(distRate);

					m_HudList[i].Marker.SetActive(true);
				}
				else
				{
					m_HudList[i].Marker.SetActive(false);
				}
			}
		}

		Vector3 CalcUIPos(Vector3 vWPos, float fDistRate = 0f )
		{
			Vector3 vUIPos = Vector3.zero;

			Camera cam = CameraManager.Instance.GetCurrentCamera();
			if( cam != null ) {
				vWPos.y += INTERPOLATION_POS_Y;

				Vector3 vVPPos = cam.WorldToViewportPoint(vWPos);

				// The viewport is shifted to centre on 0 and clamped to ±0.48; x 0.75 becomes
				// 0.25, or 320 units.
				vVPPos.x = Mathf.Clamp( vVPPos.x - 0.5f, -MARKER_VIEW_LIMIT_VALUE, MARKER_VIEW_LIMIT_VALUE);

				if (fDistRate > CHECK_MARKER_BOTTOM_DIST_RATE)
				{
					vVPPos.y = Mathf.Clamp( vVPPos.y - 0.5f, -MARKER_VIEW_LIMIT_VALUE, MARKER_VIEW_LIMIT_VALUE );
				}
				else
				{
					// A boss more than 0.005 behind is pinned to the bottom edge, at -0.48 × 720 =
					// -345.6.
					vVPPos.y = -MARKER_VIEW_LIMIT_VALUE;
				}

				vUIPos.x = vVPPos.x * 1280f;
				vUIPos.y = vVPPos.y * 720f;
			}

			return vUIPos;
		}

		Vector3 CalcUIScale( float fDistRate )
		{
			Vector3 vUIScale = Vector3.one;

			float rate = Mathf.Clamp( fDistRate, 0.0f, CHECK_MARKER_SCALE_RATE );

			int percent = (int)( rate / CHECK_MARKER_SCALE_RATE * 100.0f );

			// Scale drops linearly from 1 to 0.3 as the boss gets ahead. A rate of 0.025 gives 50
			// percent and a scale of 0.65; any negative rate stays at 1.
			vUIScale.x = vUIScale.y = 1.0f - (0.7f * percent / 100.0f);


			return vUIScale;
		}
	}
}
