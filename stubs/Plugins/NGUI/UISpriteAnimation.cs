// Stand-in for NGUI's UISpriteAnimation: the component that flips its sprite through an atlas's frames. There is no
// atlas here, so it only holds whether it is enabled.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour { }
