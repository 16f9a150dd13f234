using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used to help connected the slider to the game manager which adjusts the
/// velocity of the game.
/// </summary>
public class SetSliderPosition : MonoBehaviour
{

    // Game Manager script to work with for this class
    private GameManager m_gameManager;

    // Start is called before the first frame update
    void Start()
    {
        // Get the gm
        m_gameManager = FindObjectOfType<GameManager>();
    }

    // Set the time scale.
    public void Change_Time_Scale(float p_time_scale)
    {
        // Just run the change method on the game manager.
        m_gameManager.changeTimeScale(p_time_scale);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
