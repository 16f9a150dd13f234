using UnityEngine;

/// <summary>
/// Explosion's twin for sun and antimatter fusion: shows the particle effect at the surviving body
/// for one duration of its system, or for the time given, then reports the stored game-over flag
/// to GameManager.
/// </summary>
public class Fusion : MonoBehaviour
{
    private bool m_fusion_started;
    private float m_timer;
    private GameManager m_GameManager;
    private GameObject m_gameObject;

    private bool m_gameOver;

    // Start is called before the first frame update
    void Start()
    {
        m_GameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_fusion_started)
        {
            // The effect follows the surviving body while it plays.
            transform.position = m_gameObject.transform.position;
            if (Time.timeSinceLevelLoad >= m_timer)
            {
                Stop_Explosion();
            }
        }
    }

    public void Start_Explosion(bool p_gameOver)
    {
        Start_Explosion(gameObject.GetComponent<ParticleSystem>().main.duration, p_gameOver);
    }

    public void Start_Explosion(float p_duration, bool p_gameOver)
    {
        transform.position = m_gameObject.transform.position;
        gameObject.SetActive(true);
        m_fusion_started = true;
        m_timer = Time.timeSinceLevelLoad + p_duration;
        m_gameOver = p_gameOver;
    }

    private void Stop_Explosion()
    {
        gameObject.SetActive(false);
        m_fusion_started = false;
        // Passed on before being cleared, so each fusion reports its outcome only once.
        m_GameManager.Set_Game_Over(m_gameOver);
        m_gameOver = false;
    }

    public void Reset_Explosion()
    {
        gameObject.SetActive(false);
        m_fusion_started = false;
        m_gameOver = false;
    }

    public void Set_GameObject(GameObject p_gameObject)
    {
        m_gameObject = p_gameObject;
    }
}
