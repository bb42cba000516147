/*
 * Game-over scene controller. It plays its music unless muted, counts up the last and best scores
 * after a 2 s pause, and triggers the level-complete Upsight placement plus an AdMob interstitial
 * that shows itself when loaded. Android back returns to the main menu.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreen : MonoBehaviour
{
	// Use this for initialization
    public TextMesh score;
    public TextMesh bestScore;


	void Start () {
        if (!Constant.mute)
            GetComponent<AudioSource>().Play();

        StartCoroutine(animateText());

		AdManager.ShowPHContent (AdManager.PH_GAMELEVELCOMPLETE);
        AdManager.RequestAdMobInterstitial () ;

    }


    void Update()
    {
        onBackPressed();
    }

    IEnumerator animateText()
    {
        yield return new WaitForSeconds(2);
        // Read after HUD.GameOver has saved, so a new record already shows as the best score.
        int best_Score = PlayerPrefs.GetInt(Constant.ScoreKey, 0);
        // Both counters start together and run for 1 s.
        Constant.AnimateText(this, score, 0, Constant.score, 1);
        Constant.AnimateText(this, bestScore, 0, best_Score, 1);
    
    }

    void onRetryPressed()
    {
        Application.LoadLevel(Constant.scene.Game_Play_Scene);
    }

    void onLeaderBoardPressed()
    {

    }

    void onHomePressed()
    {
        Application.LoadLevel(Constant.scene.Main_Menu_Scene);
    }

    void onNoAdsPressed()
    {
        
    }

		public void onBackPressed()
		{

			// Polled every frame from Update; Escape is Android's back key.
			if (Application.platform == RuntimePlatform.Android)
				if (Input.GetKeyUp(KeyCode.Escape))
				{
                    onHomePressed();
				}
		}
}
