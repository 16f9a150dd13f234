using UnityEngine;

/// <summary>
/// Used to ensure the Start and Stop Game Buttons correctly work.
/// </summary>
public class SetStartStopValues : MonoBehaviour
{

    // Components relevant to the game.
    private GameManager m_Game_Manager_script;
    /// <summary>
    /// Both references come from scene lookups in Start; the button handlers assume they were
    /// found.
    /// </summary>
    private SceneFader m_SceneFader_script;

    // Start is called before the first frame update
    void Start()
    {
        // Get the gm and scenefader script to moderate what happens
        // when the buttons are presse.
        m_Game_Manager_script = FindObjectOfType<GameManager>();
        m_SceneFader_script = FindObjectOfType<SceneFader>();
    }

    // Used to run system to start the game.
    public void Start_Game()
    {
        // Start the gm
        m_Game_Manager_script.startGame();
    }

    // Used to end the game.
    public void Stop_Game()
    {
        // Stopping does not halt the game manager; it reloads the level through the fader.
        m_SceneFader_script.Restart_Level();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
