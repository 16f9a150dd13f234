using UnityEngine;

public class Move : MonoBehaviour
{
    public bool m_movable;
    private Vector3 m_lastMousePosition;
    private Camera m_camera;

    /**
    * Method that start the class once.
    */
    void Start()
    {
        m_camera = FindObjectOfType<Camera>();
        // Seeds the last position so a drag on the first frame has a point to measure from.
        m_lastMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
    }
    /**
    * Method to check the related mouse position.
    */
    void Update()
    {
        // Refreshed every frame, so each drag step moves by only that frame's mouse movement.
        m_lastMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
    }
    /**
    * Method called when mouse is drag over object.
    */
    void OnMouseDrag()
    {
        if (m_movable)
        {
            Vector3 newMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
            this.transform.position += newMousePosition - m_lastMousePosition;
            m_lastMousePosition = m_camera.ScreenToWorldPoint(Input.mousePosition);
        }
    }
}
