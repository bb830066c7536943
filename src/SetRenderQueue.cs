using UnityEngine;

//assign a render queue to the different materials of a Renderer
[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{

    [SerializeField]
    protected int[] m_queues = new int[]
    {
        (int) UnityEngine.Rendering.RenderQueue.Transparent
    };

    protected void Awake()
    {

        

        // Accessing materials creates per-renderer instances, so other objects sharing the
        // material are not affected.
        Material[] materials = GetComponent<Renderer>().materials;
        // Stops at the shorter of the two arrays, so extra materials keep their own queue.
        for (int i = 0; i < materials.Length && i < m_queues.Length; ++i)
        {
            materials[i].renderQueue = m_queues[i];

        }

    }
}
