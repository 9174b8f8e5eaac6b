/*
 * One row of the finish board. Set activates the row, fills rank, user name and lap time, and
 * turns the background orange for the local user. It then sets the background alpha to 0, so the
 * row starts with an invisible background. PlayAniEF later tweens that alpha to 1 over 0.2 s,
 * revealing whichever colour was set.
 */
using Revolt3.Library;
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uPlayer : MonoBehaviour
    {
        public UISprite Sprite_BG;

        public UILabel Label_Pos;
        public uUserName UserName;
        public UILabel Label_LapTime;

        public bool IsActive
        {
            get { return this.gameObject.activeInHierarchy; }
        }
        public void Set(ulong _uuid, int _Rank, string _PicUrl, string _NationFlag, string _Name, int _LapTime, bool _IsBoss = false)
        {
            this.gameObject.SetActive(true);

            if (Label_Pos)
            {
                Label_Pos.text = _Rank.ToString("0");
            }

            if (UserName)
            {
                UserName.Set(_PicUrl, _NationFlag, _Name, _IsBoss);
            }

            // Milliseconds to mm:ss.cc. For example, 125070 gives 2 minutes, 125 % 60 = 5 seconds
            // and 70/10 = 7 hundredths, so "02:05.07".
            int totalMinutes = _LapTime / (1000 * 60);
            int totalSecs = (_LapTime / 1000) % 60;
            int totalFracSecs = (_LapTime % 1000) / 10;

            if (Label_LapTime)
            {
                Label_LapTime.text = string.Format("{0}:{1}.{2}", totalMinutes.ToString("00"), totalSecs.ToString("00"), totalFracSecs.ToString("00"));
            }

            // Only the row whose UUID matches the logged-in user gets the orange background; rows
            // passed UUID 0 never match a real user.
            if (GameManager.Instance != null && _uuid == GameManager.Instance.UserData.UUID)
            {
                // 내 정보의 배경 색을 바꿔줌
                if (Sprite_BG) Sprite_BG.color = Constants.Col.OrangeSlotBG;
            }

            // Only the alpha is cleared, so the hue chosen earlier by SetIn3rd or the orange
            // highlight stays and appears when PlayAniEF fades it in.
            Color col = Sprite_BG.color;
            col.a = 0;
            Sprite_BG.color = col;
        }

        public void PlayAniEF()
        {
            TweenAlpha.Begin(Sprite_BG.gameObject, 0.2f, 1);
        }

        /// <summary>
        /// Must be called before Set, since Set only changes the alpha and keeps this colour for
        /// the fade-in.
        /// </summary>
        public void SetIn3rd()
        {
            if (Sprite_BG)
            {
                Sprite_BG.color = Constants.Col.GpIn3rdSlotBG;
            }
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
