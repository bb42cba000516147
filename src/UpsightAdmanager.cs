/*
 * Persistent Upsight wrapper: on start it survives scene loads, initialises Upsight with the
 * Android token and secret, and reports an app open. It repeats that report whenever the app
 * returns from the background. AdManager finds it by tag and calls SendContentRequest with
 * placement names.
 */
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour {
		public string androidAppToken;
		public string androidAppSecret;
		public string iosAppToken;
		public string iosAppSecret;
		// Use this for initialization
		void Start () {
			DontDestroyOnLoad(gameObject);
			Upsight.init(androidAppToken,androidAppSecret,null);
			Upsight.requestAppOpen();
		}
		
		public void SendContentRequest(string placement)
		{
        
        Upsight.sendContentRequest(placement, true, true, null);
        Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
			
		}
		
		void OnApplicationPause(bool pauseStatus){
			// false means the app is resuming, so each resume is reported as a new open.
			if(!pauseStatus) {
				Upsight.requestAppOpen();  
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
}
