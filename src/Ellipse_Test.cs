/*
 * While the game has started, appends one point per physics step to a trail. Each point is the
 * earth's position relative to the sun, projected along a ray from the ellipse centre onto the
 * Disc's outer ellipse. When the game is not started, the trail is cleared.
 */
using UnityEngine;

public class Ellipse_Test : MonoBehaviour
{
    private LineRenderer m_linerenderer;
    public Material m_material;
    public GameObject m_earth;
    public GameObject m_sun;

    // Start is called before the first frame update
    void Start()
    {
        m_linerenderer = gameObject.AddComponent<LineRenderer>();
        m_linerenderer.material = m_material;
        m_linerenderer.startWidth = 0.1f;
        m_linerenderer.endWidth = 0.1f;
        m_linerenderer.positionCount = 1;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (FindObjectOfType<GameManager>().Get_Game_Started())
        {
            m_linerenderer.positionCount++;
            Vector3 pos = m_earth.transform.position;
            pos.x -= m_sun.transform.position.x;
            pos.y -= m_sun.transform.position.y;
            float x = pos.x;
            float y = pos.y;
            // Rotates the sun-relative position by Disc.m_rotation degrees, then shifts it so that
            // the ellipse centre (m_h, m_k) becomes the origin.
            pos.x = x * Mathf.Cos(FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad) - y * Mathf.Sin(FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad);
            pos.y = x * Mathf.Sin(FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad) + y * Mathf.Cos(FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad);
            pos.x -= FindObjectOfType<Disc>().m_h;
            pos.y -= FindObjectOfType<Disc>().m_k;
            float theta = Mathf.Atan2(pos.y, pos.x);
            float a = FindObjectOfType<Disc>().m_a + FindObjectOfType<Disc>().m_space_between;
            float b = FindObjectOfType<Disc>().m_b + FindObjectOfType<Disc>().m_space_between;
            // Where the ray at angle theta meets an ellipse with semi-axes a and b, |x| = ab /
            // sqrt(b² + a² tan² theta). For a 4, b 2 and theta 0 this is 8 / 2 = 4.
            float new_x = -1 * (a * b) / Mathf.Sqrt(Mathf.Pow(b, 2) + Mathf.Pow(a, 2) * Mathf.Pow(Mathf.Tan(theta), 2));
            // The formula gives only the magnitude, so x is made positive for theta between -90
            // and 90 degrees and left negative otherwise.
            if (theta < (Mathf.PI / 2) && theta > (-Mathf.PI / 2)) new_x *= -1;
            float new_y = new_x * Mathf.Tan(theta);
            new_x += FindObjectOfType<Disc>().m_h;
            new_y += FindObjectOfType<Disc>().m_k;
            x = new_x;
            y = new_y;
            // Rotates back by -m_rotation to undo the earlier turn.
            new_x = x * Mathf.Cos(-1f * FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad) - y * Mathf.Sin(-1f * FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad);
            new_y = x * Mathf.Sin(-1f * FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad) + y * Mathf.Cos(-1f * FindObjectOfType<Disc>().m_rotation * Mathf.Deg2Rad);

            Vector3 planetVector = new Vector3(new_x, new_y, 0);
            m_linerenderer.SetPosition(m_linerenderer.positionCount - 1, planetVector);
        }
        else
        {
            m_linerenderer.positionCount = 0;
        }
    }
}
