/*
 * Builds two concentric ellipses in the x-y plane and draws each as a closed loop of
 * m_number_of_lines segments on its own child MyLineRenderer. The inner ellipse has semi-axes m_a
 * and m_b around (m_h, m_k), and the outer one widens both semi-axes by m_space_between. Start
 * must compute the vertices before Set_Static_Lines, because that method hands the vertex arrays
 * to the renderers. Callers can tint one segment on both loops by index and restore the loops with
 * Reset_Lines, and they drive two green two-point LineRenderers through the anchor and variable
 * setters. With m_debug set, Update recomputes the vertices every frame.
 */
using UnityEngine;

public class Disc : MonoBehaviour 
{
    // line Values
    public int m_number_of_lines;
    public float m_a;
    public float m_b;
    public float m_h;
    public float m_k;
    /// <summary>
    /// Not used in the vertex math here; Ellipse_Test reads it as a tilt in degrees.
    /// </summary>
    public float m_rotation;
    public float m_space_between;
    public float m_line_width;
    public Material m_disc_material;
    public Material m_static_line_material;
    public Material m_green_line_material;

    // Points
    private Vector3[] m_outside_vertices;
    /// <summary>
    /// Both arrays hold m_number_of_lines + 1 points, and the last one repeats the first at 360
    /// degrees so the loop closes.
    /// </summary>
    private Vector3[] m_inside_vertices;

    // Static Lines
    private GameObject m_outside_line_game_object;
    private MyLineRenderer m_outside_line;
    private GameObject m_inside_line_game_object;
    private MyLineRenderer m_inside_line;

    // Variable Lines
    private GameObject m_outside_variable_line_game_object;
    /// <summary>
    /// A local-space line: Set_Outside_Anchor_Point sets its index 0 and Set_Outside_Variable_Point
    /// sets its index 1.
    /// </summary>
    private LineRenderer m_outside_variable_line;
    private GameObject m_inside_variable_line_game_object;
    private LineRenderer m_inside_variable_line;

    //debugging:
    public bool m_debug;

   

    // Start is called before the first frame update
    void Start()
    {
        Initiate_Outside_Ellipse_Vertices();
        Initiate_Inside_Ellipse_Points();
        Set_Static_Lines();
        Set_Variable_Lines();
    }

    #region Retreive
    /// <summary>
    /// Segment p_index runs from vertex p_index to vertex p_index + 1, so p_first picks its start
    /// or its end. p_index must lie between 0 and m_number_of_lines - 1 for the end vertex to
    /// exist.
    /// </summary>
    public Vector3 Get_Outside_Quad_Point(int p_index, bool p_first)
    {
        if (p_first) return m_outside_vertices[p_index];
        return m_outside_vertices[p_index + 1];
    }
    #endregion
    #region Setters

    public void Set_Outside_Anchor_Point(Vector3 p_point)
    {
        m_outside_variable_line.SetPosition(0, p_point);
    }
    public void Set_Outside_Variable_Point(Vector3 p_point)
    {
        m_outside_variable_line.SetPosition(1, p_point);
    }
    #endregion

    private void Set_Variable_Lines()
    {
       
        m_outside_variable_line_game_object = new GameObject("Outside Variable Line");
        m_outside_variable_line_game_object.transform.parent = transform;
        m_outside_variable_line = m_outside_variable_line_game_object.AddComponent<LineRenderer>();
        m_outside_variable_line.material = m_green_line_material;
        m_outside_variable_line.startWidth = m_line_width;
        m_outside_variable_line.endWidth = m_line_width;
        // With useWorldSpace off, the positions given to the setters are read in this child's
        // local space, and the child is parented to the Disc.
        m_outside_variable_line.useWorldSpace = false;

        
        m_inside_variable_line_game_object = new GameObject("Inside Variable Line");
        m_inside_variable_line_game_object.transform.parent = transform;
        m_inside_variable_line = m_inside_variable_line_game_object.AddComponent<LineRenderer>(); 
        m_inside_variable_line.material = m_green_line_material;
        m_inside_variable_line.startWidth = m_line_width;
        m_inside_variable_line.endWidth = m_line_width;
        m_inside_variable_line.useWorldSpace = false;
    }
    /// <summary>
    /// Both loops share the same index layout, so one index marks the matching segment on the inner
    /// and outer ellipse. Indices outside 0 to m_number_of_lines - 1 are logged and ignored.
    /// </summary>
    public void Set_Quad_Line_to_Green(int p_index)
    {
        if (p_index < 0)
        {
            Debug.Log("Set_Quad_Line_to_Green : p_index < 0");
            return;
        }

        if (p_index >= m_number_of_lines)
        {
            Debug.Log("Set_Quad_Line_to_Green : p_index >= m_number_of_lines");
            return;
        }

        m_inside_line.Set_Material_1(p_index);
        m_outside_line.Set_Material_1(p_index);
    }

    public void Reset_Lines()
    {
        m_outside_line.Reset_All_To_Original_Material();
        m_inside_line.Reset_All_To_Original_Material();
    }

   

    private void Initiate_Outside_Ellipse_Vertices()
    {
        // m_number of vertices
        m_outside_vertices = new Vector3[m_number_of_lines + 1];

        float number_of_lines = m_number_of_lines;
        // Dividing by the float copy keeps the step fractional. For 6 lines alpha is 60, which
        // gives angles 0, 60, ..., 360 over 7 vertices.
        float alpha = 360 / number_of_lines;

        for (int i = 0; i < m_number_of_lines + 1; i++)
            m_outside_vertices[i] = Get_Outside_Ellipse_Point(i * alpha);
    }
    private void Initiate_Inside_Ellipse_Points()
    {
        m_inside_vertices = new Vector3[m_number_of_lines + 1];

        float number_of_lines = m_number_of_lines;
        float alpha = 360 / number_of_lines;

        for (int i = 0; i < m_number_of_lines + 1; i++)
            m_inside_vertices[i] = Get_Inside_Ellipse_Point(i * alpha);
    }
    public Vector3 Get_Outside_Ellipse_Point(float p_degre)
    {
        Vector3 result = Vector3.zero;
        // Parametric ellipse point: with m_a 3, m_space_between 1, m_h 0 and p_degre 0, x is 4 and
        // y is m_k.
        result.x = (m_a + m_space_between) * Mathf.Cos(p_degre * Mathf.Deg2Rad) + m_h;
        result.y = (m_b + m_space_between) * Mathf.Sin(p_degre * Mathf.Deg2Rad) + m_k;
        return result;
    }
    public Vector3 Get_Inside_Ellipse_Point(float p_degre)
    {
        Vector3 pos = Vector3.zero;
        pos.x = m_a * Mathf.Cos(p_degre * Mathf.Deg2Rad) + m_h;
        pos.y = m_b * Mathf.Sin(p_degre * Mathf.Deg2Rad) + m_k;
        return pos;
    }

    private void Set_Static_Lines()
    {
        // outside Static Line
        m_outside_line_game_object = new GameObject("Outside Static Line");
        m_outside_line_game_object.transform.parent = transform;
        m_outside_line_game_object.transform.localPosition = Vector3.zero;
        m_outside_line = m_outside_line_game_object.AddComponent<MyLineRenderer>();
        // Each loop gets m_number_of_lines + 1 points, which matches the vertex array length,
        // together with both the static and green materials.
        m_outside_line.Init_My_Line_Renderer(m_number_of_lines + 1, m_line_width, m_static_line_material, m_green_line_material);
        m_outside_line.Set_Points(m_outside_vertices);

        // inside Static Line
        m_inside_line_game_object = new GameObject("Inside Static Line");
        m_inside_line_game_object.transform.parent = transform;
        m_inside_line_game_object.transform.localPosition = Vector3.zero;
        m_inside_line = m_inside_line_game_object.AddComponent<MyLineRenderer>();
        m_inside_line.Init_My_Line_Renderer(m_number_of_lines + 1, m_line_width, m_static_line_material, m_green_line_material);
        m_inside_line.Set_Points(m_inside_vertices);
    }

    // Retreives
    #region Retreives
    public MyLineRenderer Get_Outside_My_Line_Renderer() { return m_outside_line; }
    public MyLineRenderer Get_Inside_My_Line_Renderer() { return m_inside_line; }
    
#endregion
    
    public LineRenderer Get_Outside_Variable_Line_Renderer() { return m_outside_variable_line; }
    public LineRenderer Get_Inside_Variable_Line_Renderer() { return m_inside_variable_line; }
    
   
    /// <summary>
    /// Recomputes both vertex arrays from the current field values and pushes them to the static
    /// lines; the variable lines are left as they are.
    /// </summary>
    void Rebuild_Static_Lines()
    {
        Initiate_Outside_Ellipse_Vertices();
        m_outside_line.Set_Points(m_outside_vertices);

        Initiate_Inside_Ellipse_Points();
        m_inside_line.Set_Points(m_inside_vertices);
    }



    // Update is called once per frame
    void Update()
    {
        // Runs only when m_debug is set, so edits made to the ellipse values in the inspector show
        // while playing.
        if (m_debug) Rebuild_Static_Lines();
    }
}
