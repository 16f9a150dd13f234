using UnityEngine;

public class Language_For_Dialogue_Manager : MonoBehaviour
{
    /// <summary>
    /// Start and Update are empty, so this component does nothing while running.
    /// </summary>
    public Language_For_Dialogue_Manager m_Dialogue_Manager_script;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
