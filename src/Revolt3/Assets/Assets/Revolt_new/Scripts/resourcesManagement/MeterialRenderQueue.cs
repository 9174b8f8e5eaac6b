/*
 * On start, loads the Renderer's materials into the materials field and sets each one's render
 * queue to renderQueue.
 */
using UnityEngine;

public class MeterialRenderQueue : MonoBehaviour
{
    public int renderQueue;

    public Material[] materials;
    // Use this for initialization
    void Start()
    {
        materials = GetComponent<Renderer>().materials;
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i].renderQueue = renderQueue;
        }
    }
}
