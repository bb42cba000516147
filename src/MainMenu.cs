/*
 * Main menu: restores the mute setting, plays menu music, starts ads and routes Play to the
 * tutorial the first time and to the game after that. The mute button flips the setting, saves it
 * under the "mute" key and tints the button grey while muted. Android back quits the app.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class MainMenu : MonoBehaviour
{
    public tk2dSprite muteBtn;
	// Use this for initialization
    void Start()
    {
        // 1 means muted; a missing key defaults to sound on.
        Constant.mute = PlayerPrefs.GetInt("mute", 0) == 1;
        if (Constant.mute)
        {
            muteBtn.color = new Color(0.61960787f, 0.61960787f, 0.61960787f);
        }
        else
            GetComponent<AudioSource>().Play();
        loadAndShowAds();
    }

    void Update()
    {
        onBackPressed();
    }

    public void OnPlayPressed()
    {
        // TutorialScene sets this flag when it starts, so the tutorial shows only until it has
        // been opened once.
        if (PlayerPrefs.GetInt(Constant.TutorialPlayed, 0) == 1)
            Application.LoadLevel(Constant.scene.Game_Play_Scene);
        else
            Application.LoadLevel(Constant.scene.Tutorial_Scene);
    }

    public void Reset()
    {
        // Clears every stored value, including mute, best score and the tutorial flag.
        PlayerPrefs.DeleteAll();
    }



    public void onMutePressed()
    {
        if (!Constant.mute)
        {
            GetComponent<AudioSource>().Stop();
            muteBtn.color = new Color(0.61960787f, 0.61960787f, 0.61960787f);
            PlayerPrefs.SetInt("mute", 1);
            Constant.mute = true;
        }
        else
        {
            muteBtn.color = new Color(255, 255, 255);
            PlayerPrefs.SetInt("mute", 0);
            Constant.mute = false;
            GetComponent<AudioSource>().Play();
            
        }
    }

	public void onBackPressed()
	{
		if (Application.platform == RuntimePlatform.Android)
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				Application.Quit();
			}
	}

    void loadAndShowAds()
    {
        AdManager.RequestAdmobBanner();
        AdManager.ShowAdmobBanner();
        // Islaunched is static and never reset, so the launch placement shows once per app run;
        // later menu visits load an interstitial instead, which displays itself once loaded.
        if (!AdManager.Islaunched)
        {
            AdManager.Islaunched = true;
            AdManager.ShowPHContent(AdManager.PH_GAMELAUNCH);
        }
        else
        {
            AdManager.RequestAdMobInterstitial(); 
        }
    }
}
