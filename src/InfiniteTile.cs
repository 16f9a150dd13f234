/*
 * Keeps a textured background quad under an orthographic camera so that it seems endless. Whenever
 * a camera edge passes the quad's edge, the quad jumps by m_move_by, a whole number of texture
 * repeats, so the pattern lines up and nothing visibly changes. Start first measures the jump at
 * PinchZoom's widest zoom, enlarging the quad until a positive jump fits, and then measures it
 * again at the current zoom. Update recomputes the jump whenever orthographicSize changes and
 * checks all four edges every frame.
 */
using UnityEngine;

// Script to make the background infinite
// IMPORTANT ! : Need a square ! To avoid this, change m_camera_heigth-width
public class InfiniteTile : MonoBehaviour
{
    Camera m_camera;
    Vector3 m_camera_top_left;
    Vector3 m_camera_bottom_right;

    float m_camera_left;
    float m_camera_right;
    float m_camera_top;
    float m_camera_down;

    float m_camera_width;
    float m_camera_heigth;

    Vector3 m_background_top_right;
    Vector3 m_background_bottom_left;

    float m_background_left;
    float m_background_right;
    float m_background_top;
    float m_background_down;

    /// <summary>
    /// If either component is zero or less, the background never moves along that axis.
    /// </summary>
    Vector2 m_move_by; // How much the background will move when camera is out of bounds
    float m_last_orthographicSize;

    void Start()
    {

        // Background needs to be a square
        if (transform.lossyScale.x != transform.lossyScale.y)
        {
            // This only logs; Update_Background_Values uses the x scale for both axes, so a
            // non-square scale gives wrong y edges.
            Debug.Log("InfiniteTile - Start() : Les scales x et y doivent être identiques");
        }

        m_camera = FindObjectOfType<Camera>();

        // We adjust to max zoom out
        Adjust_to_max_zoom_out(); // IMPORTANT !!! : SHOULD CALL THIS BEFORE "Calculate_Move_By()" TO AVOID PROBLEMS

        Update_Camera_Values();

        Calculate_Width_Heigth();

        Update_Background_Values();

        Calculate_Move_By();
        m_last_orthographicSize = m_camera.orthographicSize;
    }

    void Update()
    {
        // We check if zoom has changed
        if (m_camera.orthographicSize != m_last_orthographicSize) {
            // Width, height and jump depend on zoom; the background values are not re-read here
            // because zooming does not move the quad.
            Update_Camera_Values();

            Calculate_Width_Heigth();

            Calculate_Move_By();
        }
        m_last_orthographicSize = m_camera.orthographicSize;

        // Camera edges are refreshed every frame because the camera can pan without zooming.
        Update_Camera_Values();
        Check_If_Camera_Is_Out_Of_Bounds();
    }

    void Adjust_to_max_zoom_out() {
        // The current zoom is restored afterwards; only the quad's possible growth is kept.
        float max_zoom_out = FindObjectOfType<PinchZoom>().get_max_zoom_out();

        float initial_zoom = m_camera.orthographicSize;

        m_camera.orthographicSize = max_zoom_out; ;

        Calculate_Worst_Move_By();

        m_camera.orthographicSize = initial_zoom;
    }

    void Update_Camera_Values()
    {
        // For an orthographic camera the viewport corners (0,1) and (1,0) map to the world
        // top-left and bottom-right edges of the view.
        m_camera_top_left = m_camera.ViewportToWorldPoint(new Vector3(0, 1, m_camera.nearClipPlane));
        m_camera_bottom_right = m_camera.ViewportToWorldPoint(new Vector3(1, 0, m_camera.nearClipPlane));

        m_camera_left = m_camera_top_left.x;
        m_camera_top = m_camera_top_left.y;
        m_camera_right = m_camera_bottom_right.x;
        m_camera_down = m_camera_bottom_right.y;
    }

    void Calculate_Width_Heigth() {
        m_camera_width = m_camera_right - m_camera_left;
        m_camera_heigth = m_camera_top - m_camera_down;
    }

    /// <summary>
    /// Corners are the mesh extents scaled by lossyScale.x and offset from transform.position, so
    /// the mesh is treated as centred on its pivot; this must run again after every move or scale
    /// change.
    /// </summary>
    void Update_Background_Values() {
        // It a square so x and y are same
        m_background_top_right = GetComponent<MeshFilter>().mesh.bounds.extents * transform.lossyScale.x + transform.position;
        m_background_bottom_left = -1 * GetComponent<MeshFilter>().mesh.bounds.extents * transform.lossyScale.x + transform.position;

        m_background_left = m_background_bottom_left.x;
        m_background_right = m_background_top_right.x;
        m_background_top = m_background_top_right.y;
        m_background_down = m_background_bottom_left.y;
    }

    void Calculate_Move_By() {

        // mainTextureScale is the number of texture repeats across the quad, so dividing the
        // quad's size by it gives the world size of one repeat.
        Vector2 material_TextureScale = GetComponent<MeshRenderer>().material.mainTextureScale;

        Vector3 sprite_scale;

        sprite_scale.x = ((m_background_right - m_background_left) / material_TextureScale.x);
        // Example: a quad 100 wide with 10 repeats gives tiles of 10; with a view 35 wide,
        // floor(65 / 10) * 10 = 60, the largest tile multiple that still keeps the view inside the
        // quad after a jump.
        m_move_by.x = Mathf.Floor((m_background_right - m_background_left - m_camera_width) / sprite_scale.x) * sprite_scale.x;

        sprite_scale.y = ((m_background_top - m_background_down) / material_TextureScale.y);
        m_move_by.y = Mathf.Floor((m_background_top - m_background_down - m_camera_heigth) / sprite_scale.y) * sprite_scale.y;


        // Here a zero or negative jump is only logged; Check_If_Camera_Is_Out_Of_Bounds then
        // leaves that axis alone.
        if (m_move_by.x <= 0)
        {
            Debug.Log("InfiniteTile - Calculate_Move_By : Le background initiale n'est pas bon, m_move_by.x == 0");
            return;
        }

        if (m_move_by.y <= 0)
        {
            Debug.Log("InfiniteTile - Calculate_Move_By : Le background initiale n'est pas bon, m_move_by.y == 0");
        }

    }

    // Called in Adjust_to_max_zoom_out () useful to took the worst case and determine the scale
    void Calculate_Worst_Move_By() {
        Update_Camera_Values();

        Calculate_Width_Heigth();

        Update_Background_Values();

        Vector2 material_TextureScale = GetComponent<MeshRenderer>().material.mainTextureScale;

        Vector3 sprite_scale;

        sprite_scale.x = ((m_background_right - m_background_left) / material_TextureScale.x);
        m_move_by.x = Mathf.Floor((m_background_right - m_background_left - m_camera_width) / sprite_scale.x) * sprite_scale.x;

        sprite_scale.y = ((m_background_top - m_background_down) / material_TextureScale.y);
        m_move_by.y = Mathf.Floor((m_background_top - m_background_down - m_camera_heigth) / sprite_scale.y) * sprite_scale.y;


        // A view too wide for even one tile step grows localScale by 1 on x and y and retries
        // recursively until both jumps are positive; growing the quad at max zoom out lets every
        // smaller zoom fit.
        if (m_move_by.x <= 0)
        {
            Debug.Log("InfiniteTile - Resizing background");
            transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z);
            Calculate_Worst_Move_By();
            return;
        }

        if (m_move_by.y <= 0)
        {
            Debug.Log("InfiniteTile - Resizing background");
            transform.localScale = new Vector3(transform.localScale.x + 1, transform.localScale.y + 1, transform.localScale.z);
            Calculate_Worst_Move_By();
        }
    }

    void Check_If_Camera_Is_Out_Of_Bounds() {

        // X
        if (Right_Of_Background())
        {
            // Jumps repeat until the edge is covered, so a large pan in one frame is fully caught
            // up; the break on a non-positive jump keeps the loop from running forever.
            while (Right_Of_Background())
            {
                if (m_move_by.x <= 0) {
                    break;
                }
                transform.position += new Vector3(m_move_by.x,0,0);
                Update_Background_Values();
            }
        }
        else if (Left_Of_Background())
        {
            // Only one side per axis is handled per frame, which is enough while the view fits
            // inside the quad.
            while (Left_Of_Background())
            {
                if (m_move_by.x <= 0)
                {
                    break;
                }
                transform.position -= new Vector3(m_move_by.x,0,0);
                Update_Background_Values();
            }
        }

        // Y
        if (Top_Of_Background())
        {
            while (Top_Of_Background())
            {
                if (m_move_by.y <= 0)
                {
                    break;
                }
                transform.position += new Vector3(0,m_move_by.y,0);
                Update_Background_Values();
            }
        }
        else if (Down_Of_Background())
        {
            while (Down_Of_Background())
            {
                if (m_move_by.y <= 0)
                {
                    break;
                }
                transform.position -= new Vector3(0,m_move_by.y,0);
                Update_Background_Values();
            }
        }
    }

    bool Right_Of_Background()
    {
        // The comparison is strict, so a camera edge lying exactly on the quad edge does not
        // trigger a jump.
        if (m_camera_right > m_background_right)
        {
            return true;
        }
        return false;
    }

    bool Left_Of_Background()
    {
        if (m_camera_left < m_background_left)
        {
            return true;
        }
        return false;
    }

    bool Top_Of_Background()
    {
        if (m_camera_top > m_background_top)
        {
            return true;
        }
        return false;
    }

    bool Down_Of_Background()
    {
        if (m_camera_down < m_background_down)
        {
            return true;
        }
        return false;
    }
}
