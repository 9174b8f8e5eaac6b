/*
 * Holds a font and material pair that other components read and apply to labels.
 */
using UnityEngine;

public class FontHandler : MonoBehaviour {
	[SerializeField] public Font trueTypeFont;
	[SerializeField] public Material matFont;
}
