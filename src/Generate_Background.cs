/*
 * Scatters randomly placed background stars once at Start. For each of seven sets it creates the
 * configured number of new, parentless GameObjects, each with a SpriteRenderer, a random position
 * inside fixed bounds, a uniform random scale and a random rotation about z. The green, blue and
 * red big stars use their own sprites, the slightly narrower m_big_* bounds and m_big_star_size.
 * The little stars share one sprite, tinted blue, red or green for the coloured sets, and use
 * m_little_star_size. Every star takes its z from this component's own local position, and the
 * created objects are referenced only by the arrays.
 */
using UnityEngine;

public class Generate_Background : MonoBehaviour
{

    /// <summary>
    /// Set in the Inspector; zero gives an empty array and no stars, while a negative count makes
    /// the array allocation throw.
    /// </summary>
    public int m_number_of_little_stars;
    public Sprite m_little_star_sprite;
    private GameObject[] m_gameObject_array;
    /// <summary>
    /// x is the smallest and y the largest uniform scale passed to GetRandomNumber.
    /// </summary>
    public Vector2 m_little_star_size;

    public int m_number_of_little_blue_stars;
    private GameObject[] m_gameObject_blue_array;
    public int m_number_of_little_red_stars;
    private GameObject[] m_gameObject_red_array;
    public int m_number_of_little_green_stars;
    private GameObject[] m_gameObject_green_array;


    public int m_number_of_bigblue_stars;
    public Sprite m_bigblue_star_sprite;
    private GameObject[] m_gameObject_bigblue_array;
    public int m_number_of_bigred_stars;
    public Sprite m_bigred_star_sprite;
    private GameObject[] m_gameObject_bigred_array;
    public int m_number_of_biggreen_stars;
    public Sprite m_biggreen_star_sprite;
    private GameObject[] m_gameObject_biggreen_array;
    public int m_number_of_bigwhite_stars;
    public Sprite m_bigwhite_star_sprite;
    private GameObject[] m_gameObject_bigwhite_array;
    public Vector2 m_big_star_size;


    /// <summary>
    /// Little star centres span x from -15.29 to 15.29 and y from -7.52 to 9.5, so the field's
    /// midpoint sits about 1 unit above the origin.
    /// </summary>
    private float m_left = -15.29f;
    private float m_right = 15.29f;
    private float m_top = 9.5f;
    private float m_down = -7.52f;

    /// <summary>
    /// Big star bounds sit 0.17 to 0.22 inside the little-star bounds on each side.
    /// </summary>
    private float m_big_left = -15.07f;
    private float m_big_right = 15.07f;
    private float m_big_top = 9.3f;
    private float m_big_down = -7.35f;
    // Use this for initialization
    void Start()
    {
        m_gameObject_biggreen_array = new GameObject[m_number_of_biggreen_stars];
        for(int i=0;i<m_number_of_biggreen_stars;i++)
        {
            m_gameObject_biggreen_array[i] = new GameObject("Big blue star");
            m_gameObject_biggreen_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_biggreen_array[i].GetComponent<SpriteRenderer>().sprite = m_biggreen_star_sprite;
            // A new GameObject has no parent, so this local position is a world position; only z
            // comes from this component.
            m_gameObject_biggreen_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_big_left, m_big_right), GetRandomNumber(m_big_down, m_big_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_big_star_size.x, m_big_star_size.y);
            // The same random value on all three axes keeps the sprite's proportions; e.g. a size
            // of (0.5, 1.5) with Random.value 0.5 gives a scale of 1.
            m_gameObject_biggreen_array[i].transform.localScale = new Vector3(rand, rand, rand);
            // A random angle from 0 to 360 degrees about z, so identical sprites do not line up.
            m_gameObject_biggreen_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }
        m_gameObject_bigblue_array = new GameObject[m_number_of_bigblue_stars];
        for (int i = 0; i < m_number_of_bigblue_stars; i++)
        {
            m_gameObject_bigblue_array[i] = new GameObject("Big blue star");
            m_gameObject_bigblue_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_bigblue_array[i].GetComponent<SpriteRenderer>().sprite = m_bigblue_star_sprite;
            m_gameObject_bigblue_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_big_left, m_big_right), GetRandomNumber(m_big_down, m_big_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_big_star_size.x, m_big_star_size.y);
            m_gameObject_bigblue_array[i].transform.localScale = new Vector3(rand, rand, rand);
            m_gameObject_bigblue_array[i].transform.Rotate(0, 0, GetRandomNumber(0,360));
        }

        m_gameObject_bigred_array = new GameObject[m_number_of_bigred_stars];
        for (int i = 0; i < m_number_of_bigred_stars; i++)
        {
            m_gameObject_bigred_array[i] = new GameObject("Big blue star");
            m_gameObject_bigred_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_bigred_array[i].GetComponent<SpriteRenderer>().sprite = m_bigred_star_sprite;
            m_gameObject_bigred_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_big_left, m_big_right), GetRandomNumber(m_big_down, m_big_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_big_star_size.x, m_big_star_size.y);
            m_gameObject_bigred_array[i].transform.localScale = new Vector3(rand, rand, rand);
            m_gameObject_bigred_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }


        m_gameObject_array = new GameObject[m_number_of_little_stars];
        for (int i=0;i<m_number_of_little_stars;i++)
        {
            m_gameObject_array[i] = new GameObject("Little star");
            m_gameObject_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_array[i].GetComponent<SpriteRenderer>().sprite = m_little_star_sprite;
            m_gameObject_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_left, m_right), GetRandomNumber(m_down, m_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_little_star_size.x, m_little_star_size.y);
            m_gameObject_array[i].transform.localScale = new Vector3(rand, rand, rand);
            m_gameObject_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }

        m_gameObject_blue_array = new GameObject[m_number_of_little_blue_stars];
        for (int i = 0; i < m_number_of_little_blue_stars; i++)
        {
            m_gameObject_blue_array[i] = new GameObject("Little blue star");
            m_gameObject_blue_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_blue_array[i].GetComponent<SpriteRenderer>().sprite = m_little_star_sprite;
            m_gameObject_blue_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_left, m_right), GetRandomNumber(m_down, m_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_little_star_size.x, m_little_star_size.y);
            m_gameObject_blue_array[i].transform.localScale = new Vector3(rand, rand, rand);
            // SpriteRenderer colour multiplies the sprite's colours, so white parts of the sprite
            // show as pure blue.
            m_gameObject_blue_array[i].GetComponent<SpriteRenderer>().color = Color.blue;
            m_gameObject_blue_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }
        m_gameObject_red_array = new GameObject[m_number_of_little_red_stars];
        for (int i = 0; i < m_number_of_little_red_stars; i++)
        {
            m_gameObject_red_array[i] = new GameObject("Little red star");
            m_gameObject_red_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_red_array[i].GetComponent<SpriteRenderer>().sprite = m_little_star_sprite;
            m_gameObject_red_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_left, m_right), GetRandomNumber(m_down, m_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_little_star_size.x, m_little_star_size.y);
            m_gameObject_red_array[i].transform.localScale = new Vector3(rand, rand, rand);
            m_gameObject_red_array[i].GetComponent<SpriteRenderer>().color = Color.red;
            m_gameObject_red_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }

        m_gameObject_green_array = new GameObject[m_number_of_little_green_stars];
        for (int i = 0; i < m_number_of_little_green_stars; i++)
        {
            m_gameObject_green_array[i] = new GameObject("Little red star");
            m_gameObject_green_array[i].AddComponent<SpriteRenderer>();
            m_gameObject_green_array[i].GetComponent<SpriteRenderer>().sprite = m_little_star_sprite;
            m_gameObject_green_array[i].transform.localPosition = new Vector3(GetRandomNumber(m_left, m_right), GetRandomNumber(m_down, m_top), transform.localPosition.z);
            float rand = GetRandomNumber(m_little_star_size.x, m_little_star_size.y);
            m_gameObject_green_array[i].transform.localScale = new Vector3(rand, rand, rand);
            m_gameObject_green_array[i].GetComponent<SpriteRenderer>().color = Color.green;
            m_gameObject_green_array[i].transform.Rotate(0, 0, GetRandomNumber(0, 360));
        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Random.value lies in [0, 1] inclusive, so the result spans [minimum, maximum]; e.g. -15.29
    /// to 15.29 with 0.25 gives -7.645. Swapped arguments give the same range.
    /// </summary>
    public float GetRandomNumber(float minimum, float maximum)
    {
        return Random.value * (maximum - minimum) + minimum;
    }
}
