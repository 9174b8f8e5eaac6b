/*
 * Slides up to three message boxes down from the top of the screen, holds them for four seconds,
 * slides them back and hides them. SetMsg fills existing boxes or creates new ones, sizes the
 * tween to the number shown and restarts the close coroutine. A new call while the boxes are open
 * therefore starts the full cycle again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem
{
	public class uTopMsg : MonoBehaviour {

		public static uTopMsg Instance;

		[SerializeField]
		TweenPosition							twPos_;
		[SerializeField]
		List<uTopMsgBox>					msgBox_;
		[SerializeField]
		GameObject							objPrefab_;

		bool open_;

		void Awake()
		{
			Instance	= this;
		}

		void OnDestroy()
		{
			Instance	= null;
		}

		public void	SetMsg(List<string> _msg)
		{
			int maxCnt	= _msg.Count;

			for (int iLoop = 0 ; iLoop < _msg.Count ; iLoop++)
			{
				// Only the first three messages are shown, so maxCnt becomes 3 when more are
				// given.
				if (iLoop >= 3)
				{
					maxCnt	= iLoop;
					break;
				}

				if (iLoop >= msgBox_.Count)
				{
					Transform objBox	= ((GameObject)Instantiate(objPrefab_)).transform;
					objBox.parent	= twPos_.cachedTransform;
					objBox.localScale	= Values.vector3One_;
					msgBox_.Add(objBox.GetComponent<uTopMsgBox>());
				}

				msgBox_[iLoop].Set(iLoop, _msg[iLoop]);
				msgBox_[iLoop].SetActive(true);
			}


			int cnt		= maxCnt - 1;

			// Each extra box moves the target 60 units lower and adds 0.4 seconds, e.g. three
			// boxes tween to y = -195 over 1.2 seconds.
			twPos_.to		= new Vector3(0, -75f + (-60 * cnt));
			twPos_.duration	= 0.4f * maxCnt;

			if (open_)
			{
				StopCoroutine("CorClose");
				StartCoroutine("CorClose");
			}
			else
			{
				StopCoroutine("CorClose");
				StartCoroutine("CorClose");
			}
		}

		IEnumerator CorClose()
		{
			twPos_.ResetToBeginning();
			twPos_.PlayForward();
			open_	= true;
			yield return new WaitForSeconds(4f);
			open_	= false;
			twPos_.PlayReverse();
			yield return new WaitForSeconds(twPos_.duration);

			for (int iLoop = 0 ; iLoop < msgBox_.Count ; iLoop++)
			{
				msgBox_[iLoop].SetActive(false);
			}
		}

	}
}
