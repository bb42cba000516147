using UnityEngine;

public class GameState : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Kept across scenes, so this start-up only runs once per launch if the object lives in
        // the first scene.
        DontDestroyOnLoad(gameObject);
        AdManager.RequestAdmobBanner();
        AdManager.initTapJoy();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onBackPressed()
    {
        
    }
}
