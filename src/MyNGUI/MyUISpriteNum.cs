using UnityEngine;

/// <summary>A number drawn with one digit sprite per figure (the race HUD's rank).</summary>
public class MyUISpriteNum : MonoBehaviour
{
}
