/*
 * Draws an arrowhead sprite that follows the parent Arrow. Each frame it points along the vector
 * from the arrow's point 0 to point 1 and sits beyond that vector's tip by the arrow radius plus a
 * fixed margin. Start loads the sprite from Resources and colours it green for adjustable arrows
 * and red for the rest. It adds a Circle Sprite child only to adjustable arrows and a
 * Moving_circle child to every arrow.
 */
using UnityEngine;

public class Triangle : MonoBehaviour
{

    private Sprite m_arrow_sprite;
    private SpriteRenderer m_sprite_renderer;
    private Arrow m_arrow_script;
    private float m_lenght;

    void Start()
    {
        transform.localScale = new Vector3(0.46f, 0.46f, 1.0f);
        m_arrow_script = GetComponentInParent<Arrow>();
        m_arrow_sprite = Resources.Load<Sprite>("arrow_sprite");
        // Computed once in Start, so a later change to the radius does not move the head.
        m_lenght = m_arrow_script.GetRadius() + 0.295908f;
        // The renderer is added here, which lets the GetComponent calls below find it.
        m_sprite_renderer = gameObject.AddComponent<SpriteRenderer>();
        m_sprite_renderer.sprite = m_arrow_sprite;
        if(m_arrow_script.m_adjustableArrow)
        {
            // Byte values divided by 255: green for adjustable arrows, red for the rest.
            GetComponent<SpriteRenderer>().color = new Color(0.0f,255.0f/255.0f,126.0f/255.0f);
        }
        else
        {
            GetComponent<SpriteRenderer>().color = new Color(255.0f / 255.0f, 31.0f / 255.0f, 63.0f / 255.0f);
        }
        // Placed immediately so the head is correct before the first Update.
        Set_Sprite_Rotation_and_Position();
        InitiateCircleSprite();
        Instantiate_Moving_Circle();
    }

    private void Instantiate_Moving_Circle()
    {
        GameObject l_new_sprite_circle = Instantiate(Resources.Load("Moving_circle", typeof(GameObject))) as GameObject;
        if (l_new_sprite_circle == null)
        {
            Debug.Log("Erreur lors du chargement de Moving_circle");
            return;
        }
        // SetParent with one argument keeps the child's current world position.
        l_new_sprite_circle.transform.SetParent(transform);
    }

    private void InitiateCircleSprite()
    {
        if (!m_arrow_script.m_adjustableArrow)
            return;
        GameObject l_new_circle_sprite = Instantiate(Resources.Load("Circle Sprite", typeof(GameObject))) as GameObject;
        if (l_new_circle_sprite == null)
        {
            Debug.Log("Erreur lors du chargement de Circle Sprite");
            return;
        }
        l_new_circle_sprite.transform.SetParent(gameObject.transform);
        // 4.97 along the local x axis, which the rotation lines up with the arrow's direction.
        l_new_circle_sprite.transform.localPosition = new Vector3(4.97f, 0.0f, 0.0f);
        l_new_circle_sprite.transform.localScale = new Vector3(1.73f, 1.73f,1.0f);
    }

    // Update is called once per frame
    void Update()
    {
        Set_Sprite_Rotation_and_Position();
    }

    private void Set_Sprite_Rotation_and_Position()
    {
        Vector3 direction = m_arrow_script.getPointPosition(1) - m_arrow_script.getPointPosition(0);
        // Atan2 returns radians; for example, a direction of (0,1) gives π/2, which is a 90° z
        // rotation.
        float alpha = Mathf.Atan2(direction.y, direction.x);
        transform.rotation = Quaternion.Euler(0, 0, alpha * Mathf.Rad2Deg);
        Vector3 l_offset = new Vector3(Mathf.Cos(alpha) * m_lenght, Mathf.Sin(alpha) * m_lenght);
        // Example: direction (3,4) gives cos 0.6 and sin 0.8; with m_lenght 1 the position is
        // (3.6, 4.8).
        transform.localPosition = direction + l_offset;
    }

}
