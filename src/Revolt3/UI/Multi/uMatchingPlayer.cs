/*
 * Shows one matchmaking player slot in one of two states: a status text (unavailable or waiting)
 * with the player info hidden, or the player's picture, flag and name with the status text hidden.
 * Each method checks its component reference first, so a slot missing either one is still updated.
 */
using UnityEngine;

namespace Revolt3.UI.Multi
{
    public class uMatchingPlayer : MonoBehaviour
    {
        public uUserName Info;
        public UILabel Label_Desc;

        public void Unavailable()
        {
            if (Info)
            {
                Info.Hide();
            }

            if (Label_Desc)
            {
                Label_Desc.gameObject.SetActive(true);
                Label_Desc.text = GameManager.GetString(Constants.STR.UNAVAILBLE);
            }
        }

        public void Waiting()
        {
            if (Info)
            {
                Info.Hide();
            }

            if (Label_Desc)
            {
                Label_Desc.gameObject.SetActive(true);
                Label_Desc.text = GameManager.GetString(Constants.STR.WAITING);
            }
        }

        /// <summary>
        /// Hides the status label before filling in the info; the false argument is passed straight
        /// through to Info.Set.
        /// </summary>
        public void Set(string pic_url, string _NationFlag, string _Name)
        {
            if (Label_Desc)
            {
                Label_Desc.gameObject.SetActive(false);
            }

            if (Info)
            {
                Info.Set(pic_url, _NationFlag, _Name, false);
            }
        }
    }
}
