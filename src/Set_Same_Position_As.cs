using UnityEngine;

public class Set_Same_Position_As : MonoBehaviour
{
    public GameObject m_gameObject;

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Copies the world position each frame, with no offset and no rotation.
        transform.position = m_gameObject.transform.position;
    }
}
