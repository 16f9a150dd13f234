/*
 * Scrolls a tiled sprite downward and stretches a mask sideways, both driven each frame by the
 * length of the grandparent's LineRenderer. Start fixes the sprite, mask and own transform in
 * place, caches the LineRenderer and the Arrow radius, hides the line and copies the parent
 * sprite's colour. Update calls Set_Scale_Mask, which scales the mask and then calls Move_Sprite,
 * so one frame's mask width and scroll speed come from the same measured length.
 */
using UnityEngine;

public class Moving_Circle : MonoBehaviour
{
    public float      m_speed;
    public GameObject m_GameObject_mask;
    public GameObject m_GameObject_sprite;


    // Privates
    private SpriteRenderer m_sprite;
    private float          m_sprite_width;
    private LineRenderer   m_lineRenderer;
    private Vector3        m_mask_scale;
    private float          m_initial_y;
    private float          m_radius;

    // Start is called before the first frame update
    private void Start()
    {
        m_sprite_width = 1.0239394f;
        m_GameObject_sprite.transform.localPosition = new Vector3(0, 21, 0);
        // Remembered as the wrap target for Move_Sprite, so it must be read after the position is
        // set above.
        m_initial_y = m_GameObject_sprite.transform.localPosition.y;
        
        
        m_lineRenderer = transform.parent.parent.GetComponent<LineRenderer>();

        m_sprite = m_GameObject_sprite.GetComponent<SpriteRenderer>();
        m_mask_scale = new Vector3(0, 0.3f, 1);
        // This first call runs before m_radius is read below, so for that call the radius counts
        // as zero.
        Set_Scale_Mask();

        transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
        m_GameObject_mask.transform.localPosition = new Vector3(0, 0.55f, 0);

        m_radius = transform.parent.parent.GetComponent<Arrow>().GetRadius();
        m_lineRenderer.enabled = false;

        m_sprite.color = transform.parent.GetComponent<SpriteRenderer>().color;
    }

    // Update is called once per frame
    private void Update()
    {
        Set_Scale_Mask();
    }

    private void Set_Scale_Mask() {
        // Length of the position vector of line point 1 minus the radius; for example, a magnitude
        // of 5 and a radius of 1 give max_x = 4, a mask x scale of 3.4 and a scroll speed of about
        // 3.08 per second.
        float max_x = m_lineRenderer.GetPosition(1).magnitude;
        max_x -= m_radius;
        m_mask_scale.x = 0.85f * max_x;
        m_GameObject_mask.transform.localScale = m_mask_scale;

        Move_Sprite(max_x / 1.3f);
    }

    private void Move_Sprite(float p_speed) {
        // Unscaled time keeps the sprite scrolling even while Time.timeScale is zero.
        float distance = p_speed * Time.unscaledDeltaTime;
        Vector3 position = m_GameObject_sprite.transform.localPosition;
        position.y -= distance;

        // Shifts the sprite back up by whole tile widths so the strip repeats. For example, y =
        // 11.9 and a start of 21 give floor(9.1 / 1.0239394) = 8 widths, and y moves back to about
        // 20.09.
        if (position.y <= 12) {
            float n_width = Mathf.Floor((-position.y + m_initial_y) / m_sprite_width);
            position.y += n_width * m_sprite_width;
        }

        m_GameObject_sprite.transform.localPosition = position;
    }
}
