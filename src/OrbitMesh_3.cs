/*
 * Builds once, in Start, a closed ring mesh between the inner and outer ellipse points from the
 * parent EllipsesValues, sampling every m_times_less_mesh-th line. Vertices 0 to n-1 are the inner
 * samples and n to 2n-1 the outer ones. Two triangles fill each gap between neighbouring samples,
 * and the last pair wraps back to sample 0.
 */
using UnityEngine;

public class OrbitMesh_3 : MonoBehaviour
{
    public Material m_material;

    // Privates
    private Mesh m_mesh;

    private EllipsesValues m_Ellipses_Values_script;

    private Vector3[] m_vertices;

    private int m_number_of_line;

    public int m_times_less_mesh;

    // Start is called before the first frame update
    void Start()
    {
        m_Ellipses_Values_script = this.GetComponentInParent<EllipsesValues>();
        m_material = m_Ellipses_Values_script.m_Orbit_material;

        // Aims for 32 segments; with fewer than 32 ellipse lines, each line gets its own segment.
        m_times_less_mesh = Mathf.Max(1, m_Ellipses_Values_script.m_number_of_line / 32);

        m_number_of_line = m_Ellipses_Values_script.m_number_of_line / m_times_less_mesh;

        m_vertices = new Vector3[2 * m_number_of_line]; // Two points per line

        for (int i = 0; i < m_number_of_line; i++) {
            m_vertices[i] = m_Ellipses_Values_script.Get_Inside_Point(i * m_times_less_mesh);
            m_vertices[i + m_number_of_line] = m_Ellipses_Values_script.Get_Outside_Point(i * m_times_less_mesh);
        }

        this.gameObject.AddComponent<MeshFilter>();
        this.gameObject.AddComponent<MeshRenderer>();
        

        m_mesh = GetComponent<MeshFilter>().mesh;
        GetComponent<Renderer>().material = m_material;
        m_mesh.Clear();

        m_mesh.vertices = m_vertices;

        int[] tri = new int[6 * m_number_of_line];

        int index1 = 0;
        int index2 = 1;
        int index3 = m_number_of_line;

        // The first half holds (k, k+1, n+k) for k from 0 to n-2, then the closing triangle (0,
        // 2n-1, n-1), whose first entry keeps the array's default zero. With n = 4 this is
        // (0,1,4), (1,2,5), (2,3,6) and (0,7,3).
        for (int i = 0; i < tri.Length / 2 - 3; i += 3) {
            tri[i] = index1;
            tri[i + 1] = index2;
            tri[i + 2] = index3;

            ++index1;
            ++index2;
            ++index3;
        }

        tri[tri.Length / 2] = 0;
        tri[tri.Length / 2 - 1] = m_number_of_line - 1;
        tri[tri.Length / 2 - 2] = m_number_of_line * 2 - 1;

        index1 = m_number_of_line;
        index2 = 1;
        index3 = m_number_of_line + 1;
        // The second half holds (n+k, k+1, n+k+1), then the closing triangle (2n-1, 0, n). With n
        // = 4 this is (4,1,5), (5,2,6), (6,3,7) and (7,0,4), which completes each quad.
        for (int i = tri.Length / 2; i < tri.Length - 3; i += 3) {
            tri[i] = index1;
            tri[i + 1] = index2;
            tri[i + 2] = index3;

            ++index1;
            ++index2;
            ++index3;
        }

        tri[tri.Length - 1] = m_number_of_line;
        tri[tri.Length - 2] = 0;
        tri[tri.Length - 3] = m_number_of_line * 2 - 1;

        m_mesh.triangles = tri;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
