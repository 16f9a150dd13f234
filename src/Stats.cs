using UnityEngine;

public class Stats : MonoBehaviour
{
    public GameObject m_FPS_Counter;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Active ou désactive les compteurs FPS
    public void Swap_Active()
    {
        // Uses activeSelf, the object's own flag, so the toggle works even when a parent is
        // inactive.
        if (m_FPS_Counter.activeSelf == true)
        {
            m_FPS_Counter.SetActive(false);
            return;
        }
        m_FPS_Counter.SetActive(true);
    }
}
