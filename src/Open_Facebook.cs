/*
 * Tries to open the Facebook app page on Android or iOS, waits one second, and opens the web page
 * unless the application was paused in that time. On other platforms no app link is tried, so the
 * web page opens unless a pause happens.
 */
using UnityEngine;
using System.Collections;
 
public class Open_Facebook : MonoBehaviour {
    
    private bool m_left_app = false;
 
	public void Facebook()
	{
		m_left_app = false;
		StartCoroutine(OpenFacebookPage());
	}

 
	IEnumerator OpenFacebookPage() 
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("fb://page/100000000000001/");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("fb://page/100000000000001");
		}
		
		yield return new WaitForSeconds(1f);
		
		// A pause within the second is taken to mean the app link opened. The flag is cleared
		// ready for the next tap.
		if (m_left_app) {
			m_left_app = false;
		}
		
		else { 
   			Application.OpenURL("http://facebook.com/pg/Gods-Orbits-100000000000001");
   		}
	}
	
	void OnApplicationPause()
	{
		// Unity calls OnApplicationPause both on pause and on resume, and either call counts here.
		m_left_app = true;
	}
}
