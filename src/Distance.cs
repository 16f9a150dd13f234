/*
 * Tracks the smallest and largest distance between this object and m_other_object since Start, and
 * logs their difference every frame.
 */
using UnityEngine;

public class Distance : MonoBehaviour
{
    public GameObject m_other_object;

    float m_max_distance;
    float m_min_distance;
    float m_difference;
    // Start is called before the first frame update
    void Start()
    {
        // Both bounds start at the current distance, so the logged difference begins at 0.
        // Distances of 5, then 3, then 7 give 7 - 3 = 4.
        m_max_distance = (transform.position - m_other_object.transform.position).magnitude;
        m_min_distance = (transform.position - m_other_object.transform.position).magnitude;
    }

    // Update is called once per frame
    void Update()
    {
        if ((transform.position - m_other_object.transform.position).magnitude < m_min_distance) m_min_distance = (transform.position - m_other_object.transform.position).magnitude;
        if ((transform.position - m_other_object.transform.position).magnitude > m_max_distance) m_max_distance = (transform.position - m_other_object.transform.position).magnitude;

        m_difference = m_max_distance - m_min_distance;
        Debug.Log(m_difference);
    }
}
