/*
 * Lets the mouse drag the parent Arrow by passing it the world-space mouse movement since the
 * previous frame.
 */
using UnityEngine;

public class DragAndDropArrow : MonoBehaviour
{
    private Arrow m_arrow;
    private Vector3 m_lastMousePosition;
    private Camera m_camera;

    // Start is called before the first frame update
    void Start()
    {
        m_arrow = GetComponentInParent<Arrow>();
        m_camera = FindObjectOfType<Camera>();
        m_lastMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
    }
    private void Update()
    {
        m_lastMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
    }

    private void OnMouseDrag()
    {
        // Unity runs OnMouseDrag before Update within a frame, so m_lastMousePosition still holds
        // last frame's value and the difference is one frame's motion.
        m_arrow.moveArrow(m_camera.ScreenToWorldPoint(Input.mousePosition) - m_lastMousePosition);
    }
}
