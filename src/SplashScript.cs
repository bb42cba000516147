using UnityEngine;

public class SplashScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Splash shows for 2 seconds before the main menu.
        Invoke("loadScene", 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void loadScene()
    {
        Application.LoadLevel(Constant.scene.Main_Menu_Scene);
    }
}
