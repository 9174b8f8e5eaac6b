/*
 * Renders a dedicated camera into a 256x256 render texture shown through a material, and forwards
 * target and on/off changes to an AutoCam.
 */
using UnityEngine;

namespace Revolt3.Cameras {
	/// <summary>
	/// アイテム効果演出の、専用カメラを管理する
	/// </summary>
	public class ItemEffectCamMgr : MonoBehaviour {
		[SerializeField]
		private AutoCam autoCam_;

		[SerializeField]
		private Camera cam_;

		[SerializeField]
		private Material testMaterial_;

		private RenderTexture renderTex_;

		public ItemEffectCamMgr() {
		}

		void Awake() {
			// Created once in Awake, so cam_ and testMaterial_ must already be assigned in the
			// inspector.
			renderTex_ = new RenderTexture(256, 256, 24, RenderTextureFormat.Default);
			cam_.targetTexture = renderTex_;
			testMaterial_.mainTexture = (Texture)renderTex_;
		}

		public void SetTarget(Transform _trans) {
			autoCam_.SetTarget(_trans);
		}

		public void SetActive(bool _active){
			autoCam_.SetActive (_active);
		}
		
	}
}// namespace Revolt3.Cameras{
