/*
 * Creates two child MyLineRenderer loops with the same inner and outer ellipse geometry as Disc,
 * plus an OrbitMesh child, and fills the loops once in Start. Unlike Disc, each point is also
 * turned by -m_rotation degrees about the world origin after the (m_h, m_k) offset is added. The
 * computed points are not kept here. The getters read them back from the renderers, so the getters
 * only work after Start has run.
 */
using UnityEngine;

public class EllipsesValues : MonoBehaviour
{
    // values
    public int m_number_of_line;
    public float m_line_width;
    public float m_a;
    public float m_b;
    public float m_h;
    public float m_k;
    public float m_rotation;
    public float m_space_between;
    public Material m_material_0;
    public Material m_material_1;
    public Material m_Orbit_material;

    // outside Line
    private GameObject m_ouside_line_game_object;
    private MyLineRenderer m_outside_line;

    // inside Line
    private GameObject m_inside_line_game_object;
    private MyLineRenderer m_inside_line;

    // In between the 2 lines
    private GameObject m_between_line_game_object;

    // Start is called before the first frame update
    void Start()
    {
        // outside Line
        m_ouside_line_game_object = new GameObject("OutsideLine");
        m_ouside_line_game_object.transform.SetParent(transform);
        m_outside_line = m_ouside_line_game_object.AddComponent<MyLineRenderer>();
        m_outside_line.Init_My_Line_Renderer(m_number_of_line + 1, m_line_width, m_material_0, m_material_1);

        // inside Line
        m_inside_line_game_object = new GameObject("InsideLine");
        m_inside_line_game_object.transform.SetParent(transform);
        m_inside_line = m_inside_line_game_object.AddComponent<MyLineRenderer>();
        m_inside_line.Init_My_Line_Renderer(m_number_of_line + 1, m_line_width, m_material_0, m_material_1);

        // in between the 2 lines
      

        m_between_line_game_object = new GameObject("OrbitMesh");
        m_between_line_game_object.transform.SetParent(transform);
       

        // OrbitMesh_3 is added without any configuration from this class.
        m_between_line_game_object.AddComponent<OrbitMesh_3>();




        // points
        Initiate_Outside_Ellipse_Points();
        // Must follow the renderer setup above, because both methods call Set_Points on the
        // renderers.
        Initiate_Inside_Ellipse_Points();
    }

    void Initiate_Outside_Ellipse_Points()
    {
        // m_number of vertices
        Vector3[] outside_vertices = new Vector3[m_number_of_line + 1];

        float number_of_lines = m_number_of_line;
        // alpha is the angle step in degrees; the extra vertex at 360 closes the loop.
        float alpha = 360 / number_of_lines;
        for (int i = 0; i < m_number_of_line + 1; i++)
            outside_vertices[i] = Get_Outside_Ellipse_Point(i * alpha);
        m_outside_line.Set_Points(outside_vertices);
    }
    void Initiate_Inside_Ellipse_Points()
    {
        Vector3[] inside_vertices = new Vector3[m_number_of_line + 1];

        float number_of_lines = m_number_of_line;
        float alpha = 360 / number_of_lines;
        for (int i = 0; i < m_number_of_line + 1; i++)
            inside_vertices[i] = Get_Inside_Ellipse_Point(i * alpha);
        m_inside_line.Set_Points(inside_vertices);
    }

    #region getters
    public Vector3[] Get_Outside_Points()
    {
        return m_outside_line.Get_Points();
    }
    public Vector3 Get_Outside_Point(int p_i)
    {
        // p_i runs from 0 to m_number_of_line, since the loop holds m_number_of_line + 1 points.
        return m_outside_line.Get_Points()[p_i];
    }
    public Vector3[] Get_Inside_Points()
    {
        return m_inside_line.Get_Points();
    }

    public Vector3 Get_Inside_Point(int p_i)
    {
        return m_inside_line.Get_Points()[p_i];
    }
    public Vector3 Get_Outside_Ellipse_Point(float p_degre)
    {
        Vector3 pos = new Vector3(0, 0, 0);

        // The outer ellipse widens both semi-axes by m_space_between, so before rotation the gap
        // between the loops equals that value along each axis.
        pos.x = (m_a + m_space_between) * Mathf.Cos(p_degre * Mathf.Deg2Rad) + m_h;
        pos.y = (m_b + m_space_between) * Mathf.Sin(p_degre * Mathf.Deg2Rad) + m_k;


        float x = pos.x;
        float y = pos.y;
        // Rotation by -m_rotation about the world origin: for m_rotation 90, the point (1, 0)
        // becomes (0, -1), which is a clockwise turn.
        pos.x = x * Mathf.Cos(-1 * m_rotation * Mathf.Deg2Rad) - y * Mathf.Sin(-1 * m_rotation * Mathf.Deg2Rad);
        pos.y = x * Mathf.Sin(-1 * m_rotation * Mathf.Deg2Rad) + y * Mathf.Cos(-1 * m_rotation * Mathf.Deg2Rad);

        return pos;
    }
    public Vector3 Get_Inside_Ellipse_Point(float p_degre)
    {
        Vector3 pos = new Vector3(0, 0, 0);
        // Same as the outer point but without m_space_between. Both points share centre and
        // rotation, so the two ellipses stay concentric.
        pos.x = m_a * Mathf.Cos(p_degre * Mathf.Deg2Rad) + m_h;
        pos.y = m_b * Mathf.Sin(p_degre * Mathf.Deg2Rad) + m_k;

        float x = pos.x;
        float y = pos.y;
        pos.x = x * Mathf.Cos(-1 * m_rotation * Mathf.Deg2Rad) - y * Mathf.Sin(-1 * m_rotation * Mathf.Deg2Rad);
        pos.y = x * Mathf.Sin(-1 * m_rotation * Mathf.Deg2Rad) + y * Mathf.Cos(-1 * m_rotation * Mathf.Deg2Rad);

        return pos;
    }

    public MyLineRenderer Get_Outside_My_Line_Renderer() { return m_outside_line; }
    public MyLineRenderer Get_Inside_My_Line_Renderer() { return m_inside_line; }

    #endregion

    // Update is called once per frame
    void Update()
    {
       
    }
}
