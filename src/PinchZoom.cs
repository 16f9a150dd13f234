using UnityEngine;
using UnityEngine.UI;

public class PinchZoom : MonoBehaviour
{
    private float orthoZoomSpeed = .05f;
    private float m_max_zoom_in = 5f;
    private float m_max_zoom_out = 25.0f;
    public float m_initial_zoom;
    public float m_ipad_initial_zoom;
    private Camera m_camera;
    // Start is called before the first frame update
    void Start()
    {
        m_camera = GetComponent<Camera>();
        Initiate_Initial_Zoom();   
    }

    private void Initiate_Initial_Zoom()
    {
        
        // The cast keeps the ratio fractional. Aspect ratios of 1.555 or less use the iPad zoom,
        // and both start values are clamped to 5..25.
        if ((float)Screen.width / Screen.height <= 1.555f)
        {
            m_camera.orthographicSize = Mathf.Clamp(m_ipad_initial_zoom, m_max_zoom_in, m_max_zoom_out);
        }
        else
        {
            m_camera.orthographicSize = Mathf.Clamp(m_initial_zoom, m_max_zoom_in, m_max_zoom_out);
        }
    }
    public float get_max_zoom_out()
    {
        return m_max_zoom_out;
    }


    // Update is called once per frame
    void Update()
    {
        // Only exactly two touches zoom; one or three leave the size alone.
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // Fingers moving together give a positive difference and a larger orthographic size,
            // which zooms out. Fingers 20 pixels closer add 1.
            m_camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

            m_camera.orthographicSize = Mathf.Clamp(m_camera.orthographicSize, m_max_zoom_in, m_max_zoom_out);
        }
    }
}
