// Stand-in for NGUI's UIButtonColor: the pressed/hover/disabled state of a button, driven by the touch messages.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	State m_State;

	public State state { get { return m_State; } set { SetState(value); } }

	protected virtual void SetState(State value) { m_State = value; }
	protected virtual bool IsInteractive() { return enabled; }

	protected virtual void OnPress(bool pressed) { if (IsInteractive()) state = pressed ? State.Pressed : State.Normal; }
	protected virtual void OnHover(bool over) { if (IsInteractive()) state = over ? State.Hover : State.Normal; }
}
