// Stand-in for UnityEngine.UI (Unity's uGUI): the game draws its screens with NGUI; five of its scripts import this
// namespace and use none of its types, so only Graphic, the base of its visible elements, is here to hold the namespace.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
	}
}
