/*
 * Holds a start line's root, its start slots and a goal-line object, and remembers whether the
 * goal line was last shown.
 */
using UnityEngine;

public class StartLine : MonoBehaviour
{
	[SerializeField]
	private Transform rootTrans_;

	[SerializeField]
	private Transform[] startTransArray_;

	[SerializeField]
	private GameObject goalLineObject_;

    private bool isShowGoalLine_ = false;


	public Transform[] GetStartTransArray()
	{
		return startTransArray_;
	}

	public Transform StartTrans( int _index)
	{
		return startTransArray_[_index];
	}

	public Vector3 RootPosition {
		get {
		return rootTrans_.position;
	}
	}

	public void ShowGoalLineObject( bool _show)
	{
		// The assignment sets the flag and the object's active state from the same value in one
		// step.
		goalLineObject_.SetActive( isShowGoalLine_ = _show );
	}

	public bool GetIsShowGoalLine()
	{
		return isShowGoalLine_;
	}
}
