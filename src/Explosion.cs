/*
 * Plays a particle explosion once. Start_Explosion shows the object and sets a deadline one
 * particle-system duration ahead, and Update stops the explosion once the deadline passes.
 * Stopping hands the stored game-over flag to GameManager, while Reset_Explosion hides the object
 * without notifying it.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    private bool m_explosion_started;
    private float m_timer;
    private GameManager m_GameManager;

    private bool m_gameOver;

    // Start is called before the first frame update
    void Start()
    {
        m_GameManager = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_explosion_started)
        {
            if (Time.timeSinceLevelLoad >= m_timer)
            {
                Stop_Explosion();
            }
        }
    }

    public void Start_Explosion(bool p_gameOver)
    {
        gameObject.SetActive(true);
        m_explosion_started = true;
        // The deadline uses time since the level loaded: with a 2-second duration started at 10 s,
        // Update stops the explosion at 12 s or later.
        m_timer = Time.timeSinceLevelLoad + gameObject.GetComponent<ParticleSystem>().main.duration;
        m_gameOver = p_gameOver;
    }
    public void Stop_Explosion()
    {
        gameObject.SetActive(false);
        m_explosion_started = false;
        m_GameManager.Set_Game_Over(m_gameOver);
        m_gameOver = false;
    }
    public void Reset_Explosion()
    {
        gameObject.SetActive(false);
        m_explosion_started = false;
        m_gameOver = false;
    }
    public void Set_GameObject(GameObject p_gameObject)
    {
        
    }

    
}
