using UnityEngine;

public class Speed_Test : MonoBehaviour
{
    // ##############################    Private variables    ##############################

    private float m_start_time;
    private float m_end_time;
    private int m_number_of_calls;
    private float m_delay;

    // ##############################     Init fonctions      ##############################

    // Start is called before the first frame update
    void Start()
    {
        // About one frame at 60 FPS; Set_End_Time subtracts it again to undo the Invoke delay.
        m_delay = 1.0f / 60.0f;
        m_number_of_calls = 10000;

        Old_Save_Test(m_number_of_calls);
    }

    // Décompte le nombre de secondes pour la tache.
    private void Old_Save_Test(int p_number_of_tests)
    {
        m_start_time = Time.unscaledTime;

        // Everything runs inside this single frame, so Time.unscaledTime does not advance until a
        // later frame, which is why the end time is read through Invoke.
        for (int i = 0; i < p_number_of_tests; i++)
        {
            Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
        }

        Invoke("Set_End_Time", m_delay);
    }

    // Décompte le nombre de secondes pour la tache.
    private void New_Save_Test(int p_number_of_tests)
    {
        m_start_time = Time.unscaledTime;

        for (int j = 0; j < p_number_of_tests; j++)
        {
            for (int i = 0; i < 100; i++)
            {
                PlayerPrefs.SetInt("test1", 0);
            }
        }

        Invoke("Set_End_Time", m_delay);
    }

    // Met a jour la valeur pour le timer
    private void Set_End_Time()
    {
        // Example: start 2.0 s, Invoke fires at 2.5 s, delay 0.0167 s gives a total of about 0.483
        // s.
        m_end_time = Time.unscaledTime - m_delay;

        Debug.Log("Total time : " + (m_end_time - m_start_time) + " seconds");
        // Divides by m_number_of_calls, not by the p_number_of_tests the test was run with, so the
        // two must agree.
        Debug.Log("Average : " + (m_end_time - m_start_time) / m_number_of_calls + " per calls");
    }
}
