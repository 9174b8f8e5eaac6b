/*
 * Loading-screen background that cycles through a texture list with a crossfade. OnEnable picks a
 * random starting texture and starts CorAnimationBG, which shows it at once and then crossfades to
 * the next texture every five seconds. OnDisable stops the cycle.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uLoadingBG : MonoBehaviour
    {
        private const float FADE_OUT_VALUE = 0.05f;
        private const float UPDATE_BG_TIME = 5f;
        [SerializeField]
        private UITexture m_TexFront;
        [SerializeField]
        private UITexture m_TexBack;
        [SerializeField]
        private Texture[] m_TexList;
        int m_iID;

        void OnEnable()
        {
            // With no textures, the object disables itself before any index is used.
            if (m_TexList.Length.Equals(0))
            {
                gameObject.SetActive(false);
                return;
            }
            m_iID = Random.Range(0, m_TexList.Length);
            StartCoroutine(CorAnimationBG());
            if (m_TexBack != null)
            {
                m_TexBack.gameObject.SetActive(false);
            }
        }

        void OnDisable()
        {
            StopAllCoroutines();
        }

        IEnumerator CorAnimationBG()
        {
            // The first texture appears at full alpha with no fade.
            yield return StartCoroutine(SetTextureBG(true));
            while (true)
            {
                yield return new WaitForSeconds(UPDATE_BG_TIME);
                yield return StartCoroutine(SetTextureBG());
            }
        }

        IEnumerator SetTextureBG(bool isForce = false)
        {
            if (isForce)
            {
                m_TexFront.mainTexture = m_TexList[m_iID];
                m_TexFront.alpha = 1f;
                m_TexBack.gameObject.SetActive(false);
            }
            else
            {
                // The back texture holds the next image underneath while the front fades out.
                m_TexBack.gameObject.SetActive(true);
                m_TexBack.mainTexture = m_TexList[m_iID];

                while (!m_TexFront.alpha.Equals(0f))
                {
                    float fAlpha = m_TexFront.alpha;
                    // Each fixed-update step lowers alpha by 0.05, so a fade from 1 takes about 20
                    // steps. Clamping at 0 lets the exact equality check end the loop.
                    fAlpha -= FADE_OUT_VALUE;
                    if (fAlpha < 0f)
                    {
                        fAlpha = 0f;
                    }
                    m_TexFront.alpha = fAlpha;
                    yield return new WaitForFixedUpdate();
                }

                m_TexFront.mainTexture = m_TexList[m_iID];
                m_TexFront.alpha = 1f;
            }
            // The index wraps, so with 3 textures it moves from 2 back to 0.
            ++m_iID;
            if (m_iID >= m_TexList.Length)
            {
                m_iID = 0;
            }
            m_TexBack.gameObject.SetActive(false);
            yield return null;
        }
    }
}
