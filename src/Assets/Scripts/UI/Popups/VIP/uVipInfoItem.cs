/*
 * Wraps one text row of the VIP guide list: it sets the row's label and switches its own
 * GameObject on or off so the list builder can reuse it.
 */
using UnityEngine;

namespace UISystem.VIP
{
    public class uVipInfoItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel labMsg_;


        public void Set(string _value)
        {
            labMsg_.text = _value;
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }
    }
}
