/*
 * Draws a flat ribbon of fixed width along a polyline as a mesh with two submeshes, so that each
 * segment can show either of two materials. Init_My_Line_Renderer must run first. It sizes the
 * arrays, adds the MeshFilter and MeshRenderer, and builds two vertices per point, offset to each
 * side of the segment direction, plus two triangles per segment. Set_Points and Set_Point rebuild
 * every vertex and triangle, which also puts every segment back on material 0. Set_Material_0 and
 * Set_Material_1 then move a segment's six indices from one submesh's index array to the other's.
 */
using UnityEngine;

public class MyLineRenderer : MonoBehaviour
{
    public int m_number_points;

    public float m_width;

    public Material[] m_material;

    private Mesh m_mesh;

    private Vector3[] m_mesh_points;

    private int[] m_triangle_array_0;

    private int[] m_triangle_array_1;

    private bool[] m_which_material;

    private Vector3[] m_points;

    // Start is called before the first frame update
    private void Start()
    {

    }

    /// <summary>
    /// Needs at least two points, because the last point's offset is taken from the direction of
    /// the point before it.
    /// </summary>
    public void Init_My_Line_Renderer(int p_number_points, float p_line_width, Material p_material_0,
                                Material p_material_1) {
        m_number_points = p_number_points;
        m_width = p_line_width;
        m_material = new Material[2];
        m_material[0] = p_material_0;
        m_material[1] = p_material_1;

        m_points = new Vector3[m_number_points];

        // Compute the mesh and tirangles points vector
        m_mesh_points = new Vector3[m_number_points * 2];
        // Each of the n - 1 segments needs two triangles of three indices. With 4 points that
        // gives 8 vertices and 18 indices per array.
        m_triangle_array_0 = new int[(m_number_points - 1) * 6];
        m_triangle_array_1 = new int[(m_number_points - 1) * 6];

        // Setting the mesh
        gameObject.AddComponent<MeshFilter>();
        gameObject.AddComponent<MeshRenderer>();
        m_mesh = GetComponent<MeshFilter>().mesh;
        GetComponent<Renderer>().materials = m_material;
        m_mesh.Clear();
        // Two submeshes make index arrays 0 and 1 draw with m_material[0] and m_material[1]
        // respectively.
        m_mesh.subMeshCount = 2;

        Set_Mesh_Points();
        Set_Triangles();
    }

    public void Set_Points(Vector3[] p_points) {
        // The array is stored by reference, not copied. Its length must match m_number_points,
        // since every loop counts by that field and not by the array's length.
        m_points = p_points;

        m_mesh.Clear();
        m_mesh.subMeshCount = 2;

        Set_Mesh_Points();
        Set_Triangles();
    }

    public void Set_Point(int p_index, Vector3 p_point) {
        m_points[p_index] = p_point;

        // The last point has no following point, so it needs the separate routine that looks
        // backwards.
        if (p_index == m_number_points - 1)
            Set_Last_Mesh_Points();
        else
            Set_One_Mesh_Points(p_index);

        // The full rebuild also recomputes the neighbouring segment's vertices and resets every
        // segment to material 0.
        m_mesh.Clear();
        m_mesh.subMeshCount = 2;

        Set_Mesh_Points();
        Set_Triangles();
    }

    public void Reset_All_To_Original_Material() {
        m_triangle_array_0 = m_triangle_array_1;
        m_triangle_array_1 = new int[(m_number_points - 1) * 6];

        // Set_Triangles rewrites every segment into array 0 and zeroes array 1, so every segment
        // ends on material 0.
        Set_Triangles();
    }

    /// <summary>
    /// Both ends of the range are inclusive: Set_Material_0(2, 4) moves segments 2, 3 and 4. A
    /// reversed range does nothing.
    /// </summary>
    public void Set_Material_0(int p_line_number_begin, int p_line_number_end) {
        if (p_line_number_begin > p_line_number_end) return;

        for (int i = p_line_number_begin; i <= p_line_number_end; ++i)
            Set_Material_0(i);

    }
    public void Set_Material_1(int p_line_number_begin, int p_line_number_end) {
        if (p_line_number_begin > p_line_number_end) return;

        for (int i = p_line_number_begin; i <= p_line_number_end; ++i)
            Set_Material_1(i);

    }

    public void Set_Material_0(int p_line_number) {
        // A segment counts as missing from a submesh when its first three indices are all zero.
        // Zeroed entries form the empty triangle (0, 0, 0), which draws nothing, so the arrays
        // keep a fixed length while segments move between them. A segment that is already present
        // returns here without touching the mesh. Segment 0 is never mistaken for missing, because
        // its real first triangle is (0, 1, 2).
        if (m_triangle_array_0[6 * p_line_number] == 0 &&
                  m_triangle_array_0[6 * p_line_number + 1] == 0 &&
                  m_triangle_array_0[6 * p_line_number + 2] == 0)
        {
            m_triangle_array_0[6 * p_line_number] = m_triangle_array_1[6 * p_line_number];
            m_triangle_array_0[6 * p_line_number + 1] = m_triangle_array_1[6 * p_line_number + 1];
            m_triangle_array_0[6 * p_line_number + 2] = m_triangle_array_1[6 * p_line_number + 2];
            m_triangle_array_0[6 * p_line_number + 3] = m_triangle_array_1[6 * p_line_number + 3];
            m_triangle_array_0[6 * p_line_number + 4] = m_triangle_array_1[6 * p_line_number + 4];
            m_triangle_array_0[6 * p_line_number + 5] = m_triangle_array_1[6 * p_line_number + 5];

            m_triangle_array_1[6 * p_line_number] = 0;
            m_triangle_array_1[6 * p_line_number + 1] = 0;
            m_triangle_array_1[6 * p_line_number + 2] = 0;
            m_triangle_array_1[6 * p_line_number + 3] = 0;
            m_triangle_array_1[6 * p_line_number + 4] = 0;
            m_triangle_array_1[6 * p_line_number + 5] = 0;
        }
        else return;

        // Both arrays changed, so both submeshes are uploaded again.
        m_mesh.SetTriangles(m_triangle_array_0, 0);
        m_mesh.SetTriangles(m_triangle_array_1, 1);
    }

    public void Set_Material_1(int p_line_number) {
        // This mirrors Set_Material_0 with the two arrays swapped. The line index must lie between
        // 0 and m_number_points - 2.
        if (m_triangle_array_1[6 * p_line_number] == 0 &&
            m_triangle_array_1[6 * p_line_number + 1] == 0 &&
            m_triangle_array_1[6 * p_line_number + 2] == 0) 
        {
            m_triangle_array_1[6 * p_line_number] = m_triangle_array_0[6 * p_line_number];
            m_triangle_array_1[6 * p_line_number + 1] = m_triangle_array_0[6 * p_line_number + 1];
            m_triangle_array_1[6 * p_line_number + 2] = m_triangle_array_0[6 * p_line_number + 2];
            m_triangle_array_1[6 * p_line_number + 3] = m_triangle_array_0[6 * p_line_number + 3];
            m_triangle_array_1[6 * p_line_number + 4] = m_triangle_array_0[6 * p_line_number + 4];
            m_triangle_array_1[6 * p_line_number + 5] = m_triangle_array_0[6 * p_line_number + 5];

            m_triangle_array_0[6 * p_line_number] = 0;
            m_triangle_array_0[6 * p_line_number + 1] = 0;
            m_triangle_array_0[6 * p_line_number + 2] = 0;
            m_triangle_array_0[6 * p_line_number + 3] = 0;
            m_triangle_array_0[6 * p_line_number + 4] = 0;
            m_triangle_array_0[6 * p_line_number + 5] = 0;
        }
        else return;

        m_mesh.SetTriangles(m_triangle_array_0, 0);
        m_mesh.SetTriangles(m_triangle_array_1, 1);
    }

    private void Set_Mesh_Points() {
        for (int i = 0; i < m_number_points - 1; ++i) 
        {
            Set_One_Mesh_Points(i);
        }

        Set_Last_Mesh_Points();

        m_mesh.vertices = m_mesh_points;
    }

    private void Set_One_Mesh_Points(int p_point) {

        // Uses the angle of the outgoing segment only, so corners are not mitred. The z
        // coordinates are ignored and the offsets lie in the XY plane.
        float angle = Mathf.Atan2(m_points[p_point + 1].y - m_points[p_point].y,
                                  m_points[p_point + 1].x - m_points[p_point].x);

        float halfWidthSin = Mathf.Sin(angle) * m_width / 2.0f;
        float halfWidthCos = Mathf.Cos(angle) * m_width / 2.0f;

        // The offset (sin, -cos) is perpendicular to the segment. For a horizontal segment with a
        // width of 2, the even vertex lands at point + (0, -1) and the odd vertex at point + (0,
        // 1).
        m_mesh_points[p_point * 2] = m_points[p_point] + new Vector3(halfWidthSin, -1 * halfWidthCos, 0);
        m_mesh_points[p_point * 2 + 1] = m_points[p_point] + new Vector3(-1 * halfWidthSin, halfWidthCos, 0);

    }

    private void Set_Last_Mesh_Points() {
        float angle = Mathf.Atan2(m_points[m_number_points - 1].y - m_points[m_number_points - 2].y,
                                  m_points[m_number_points - 1].x - m_points[m_number_points - 2].x);

        float halfWidthSin = Mathf.Sin(angle) * m_width / 2.0f;
        float halfWidthCos = Mathf.Cos(angle) * m_width / 2.0f;

        m_mesh_points[m_mesh_points.Length - 2] = m_points[m_number_points - 1] + new Vector3(halfWidthSin, -1 * halfWidthCos, 0);
        m_mesh_points[m_mesh_points.Length - 1] = m_points[m_number_points - 1] + new Vector3(-1 * halfWidthSin, halfWidthCos, 0);
    }

    private void Set_Triangles() {
        for (int i = 0; i < m_number_points - 1; ++i) {
            Set_One_Triangle(i);
        }

        m_mesh.SetTriangles(m_triangle_array_0, 0);
        m_mesh.SetTriangles(m_triangle_array_1, 1);
    }

    private void Set_One_Triangle(int p_index) {
        // Material_0
        m_triangle_array_0[6 * p_index] = 2 * p_index;
        m_triangle_array_0[6 * p_index + 1] = 2 * p_index + 1;
        m_triangle_array_0[6 * p_index + 2] = 2 * p_index + 2;

        m_triangle_array_0[6 * p_index + 3] = 2 * p_index + 1;
        m_triangle_array_0[6 * p_index + 4] = 2 * p_index + 3;
        m_triangle_array_0[6 * p_index + 5] = 2 * p_index + 2;

        // Material_1
        m_triangle_array_1[6 * p_index] = 0;
        m_triangle_array_1[6 * p_index + 1] = 0;
        m_triangle_array_1[6 * p_index + 2] = 0;

        m_triangle_array_1[6 * p_index + 3] = 0;
        m_triangle_array_1[6 * p_index + 4] = 0;
        m_triangle_array_1[6 * p_index + 5] = 0;
    }

    public Vector3 Get_Point(int p_index) { return m_points[p_index]; }
    /// <summary>
    /// Returns the live internal array. Editing it does not rebuild the mesh until Set_Points or
    /// Set_Point is called.
    /// </summary>
    public Vector3[] Get_Points() { return m_points; }

    /// <summary>
    /// These Show methods only write the current data to the log, one element per Debug.Log call.
    /// </summary>
    public void Show_Points() {
        for (int i = 0; i < m_points.Length; ++i) {
            Debug.Log(m_points[i]);
        }
    }

    public void Show_Mesh_Points() {
        for (int i = 0; i < m_mesh_points.Length; ++i) {
            Debug.Log(m_mesh_points[i]);
        }
    }

    public void Show_Triangles_0() {
        for (int i = 0; i < m_triangle_array_0.Length; ++i) {
            Debug.Log(m_triangle_array_0[i]);
        }
    }

    public void Show_Triangles_1() {
        for (int i = 0; i < m_triangle_array_1.Length; ++i) {
            Debug.Log(m_triangle_array_1[i]);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
