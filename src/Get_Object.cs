using UnityEngine;

public class Get_Object : MonoBehaviour {
    /// <summary>
    /// Objects named here are what a drag selects, so a handle can point at a different object.
    /// </summary>
    public GameObject m_gameObject; //Le game object à envoyer lors d'un drag

    public GameObject Get_GameObject() //appelé par swipe pour envoyer le game object au selected game object manager
    {
        return m_gameObject;
    }
}
