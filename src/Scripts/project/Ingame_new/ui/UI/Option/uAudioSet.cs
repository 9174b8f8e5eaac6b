/*
 * Mirrors the sound manager's effects, music and car volumes in three sliders. Set copies the
 * stored values into the sliders, and each SetVolume method writes one slider's value back to the
 * manager.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Option
{
    public class uAudioSet : MonoBehaviour
    {
        [SerializeField]
        private UISlider sliderEffectsVolume_;
        [SerializeField]
        private UISlider sliderMusicVolume_;
        [SerializeField]
        private UISlider sliderCarVolume_;

        public void Set()
        {
            // Values are copied as they are, with no scaling between slider and manager.
            sliderEffectsVolume_.value = SoundMgr.Instance.soundVolume;
            sliderMusicVolume_.value = SoundMgr.Instance.bgmVolume;
            sliderCarVolume_.value = SoundMgr.Instance.carVolume;
        }

        public void SetVolume_Audio()
        {
            SoundMgr.Instance.soundVolume = sliderEffectsVolume_.value;
        }

        public void SetVolume_Music()
        {
            SoundMgr.Instance.bgmVolume = sliderMusicVolume_.value;
        }

        public void SetVolume_Car()
        {
            SoundMgr.Instance.carVolume = sliderCarVolume_.value;
        }
    }
}
