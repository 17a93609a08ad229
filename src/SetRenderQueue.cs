/*
 * Sets the render queue of this renderer's materials by index from m_queues, stopping at whichever
 * array is shorter.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField] protected int[] m_queues = new int[]{3000};

    protected void Awake()
	{
        // Reading materials gives this renderer its own material copies, so shared materials used
        // elsewhere keep their queue.
        Material[] mats = this.GetComponent<Renderer>().materials;
        for(int i = 0; i < mats.Length && i < m_queues.Length; ++i)
        {
            mats[i].renderQueue = m_queues[i];
        }
	}
}
