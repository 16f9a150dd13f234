using UnityEngine;

/// <summary>
/// Creates the shared values object only when no instance exists yet, so scenes can be started
/// directly in the editor.
/// </summary>
public class BSV_Loader : MonoBehaviour
{
	public GameObject m_Between_Scen_Value_prefab;

	// Start is called before the first frame update
	void Start()
	{
		if (Between_Scene_Values.m_instance == null)
		{
			Instantiate(m_Between_Scen_Value_prefab);
		}
	}
}
