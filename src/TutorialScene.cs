using UnityEngine;

public class TutorialScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Marks the tutorial seen on entry, so Play goes straight to the game afterwards.
        PlayerPrefs.SetInt(Constant.TutorialPlayed, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void onHomePressed()
    {
        Application.LoadLevel(Constant.scene.Main_Menu_Scene);
    }

    public void onPlayPressed()
    {
        Application.LoadLevel(Constant.scene.Game_Play_Scene);
    }

}
