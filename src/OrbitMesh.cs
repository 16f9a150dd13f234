using UnityEngine;

//Avec la nouvelle façon de dessiner les lignes, pas besoin de matérial de différente
//couleur, tout les façon de dessiner peuvent utiliser le matérial violet.
public class OrbitMesh : MonoBehaviour
{
    public Material m_material;

    private Mesh m_mesh;
    private Disc m_Disc_script;
    private Vector3[] m_vertices;
    private int m_number_of_line;
    
    // Start is called before the first frame update
    void Start()
    {
        m_Disc_script = GetComponentInParent<Disc>();
        m_number_of_line = m_Disc_script.m_number_of_lines;

        // Vertices 0..N-1 are the inner ring points and N..2N-1 the outer ones, with the same
        // index on each ring.
        m_vertices = new Vector3[m_number_of_line * 2];
        for (int i = 0; i < m_number_of_line; i++)
        {
            //On double la longueur des tableaux car on les a 2 des deux côté.
            m_vertices[i] = m_Disc_script.Get_Inside_My_Line_Renderer().Get_Point(i);
            m_vertices[i + m_number_of_line] = m_Disc_script.Get_Outside_My_Line_Renderer().Get_Point(i);
        }


        // The components are added before GetComponent fetches them. MeshFilter.mesh then returns
        // this object's own mesh instance.
        gameObject.AddComponent<MeshFilter>();
        gameObject.AddComponent<MeshRenderer>();
        m_mesh = GetComponent<MeshFilter>().mesh;
        GetComponent<Renderer>().material = m_material;
        //Reset the mesh
        m_mesh.Clear();

        m_mesh.vertices = m_vertices;

        //Les triangles, il faut trouver la position sur la même ligne, mais aussi
        //la position l'un haut d'une case.
        int[] tris = new int[(m_number_of_line * 2) * 3];
        
        
        //mettre les tris des lignes du haut.
        int first = 0;
        int last = 1;
        int out_mesh = m_number_of_line;
        // The array holds 6N entries, two triangles per cell. First half: (i, i+1, N+i) for i up
        // to N-2. With N = 4 that is (0,1,4), (1,2,5), (2,3,6).
        for (int i = 0; i < tris.Length / 2 - 3; i = i + 3)
        {
            tris[i] = first;
            tris[i + 1] = last;
            tris[i + 2] = out_mesh;
            first++;
            last++;
            out_mesh++;
        }

        //Le dernier n'est pas dans la boucle car ce serait une erreur d'IndexOutOfRange les valeurs "last" et 
        //"out_mesh" deviendrait + grand que le m_number_of_line ce qui n'est pas possible.
        tris[tris.Length / 2] = 0;
        tris[tris.Length / 2 - 1] = m_number_of_line - 1;
        tris[tris.Length / 2 - 2] = m_number_of_line * 2 - 1;

        first = m_number_of_line;
        last = 1;
        out_mesh = 1 + m_number_of_line;
        // Second half: (N+j, 1+j, N+1+j), the other triangle of each cell. The last one, written
        // below as (2N-1, 0, N), closes the ring between the last and first points.
        for (int i = tris.Length / 2; i < tris.Length - 3; i = i + 3)
        {
            tris[i] = first;
            tris[i + 1] = last;
            tris[i + 2] = out_mesh;
            first++;
            last++;
            out_mesh++;
        }
        tris[tris.Length - 1] = m_number_of_line;
        tris[tris.Length - 2] = 0;
        tris[tris.Length - 3] = m_number_of_line * 2 - 1;

        m_mesh.triangles = tris;
    }
}
