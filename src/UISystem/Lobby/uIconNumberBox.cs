/*
 * Displays a count badge. It is hidden for counts below 1. Otherwise it is sized for one digit or
 * for more than one.
 */
using UnityEngine;
using UISystem;

namespace UISystem.Lobby {
public class uIconNumberBox : MonoBehaviour {
    [SerializeField]
    UISprite numberBox_;
    [SerializeField]
    UILabel labValue_;

    public void Set(int _count)
    {
        labValue_.text = _count.ToString();

        if (_count < 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }

        // A single digit shrinks the box to width 20, and anything else grows it to 30. Each size
        // change recentres the label at half the width, for example x = 15 for width 30.
        if (_count < 10)
        {
            if (numberBox_.width > 20)
            {
                numberBox_.width = 20;
                labValue_.transform.localPosition = new Vector3(numberBox_.width * 0.5f, 1, 0);
            }
        }
        else
        {
            if (numberBox_.width < 30)
            {
                numberBox_.width = 30;
                labValue_.transform.localPosition = new Vector3(numberBox_.width * 0.5f, 1, 0);
            }
        }
    }
}
}
