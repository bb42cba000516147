/*
 * In-game controller for score, pause and game over. Car adds points through addScore, and Car or
 * BottomLine start GameOver. GameOver runs once, freezes the road and props, stores the score and
 * then loads the game-over scene. Pausing goes through Constant.pauseResumeGame, from the pause
 * button, Android back or the app going to the background.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUD : MonoBehaviour
{

    public TextMesh scoretxt;
    int score;
    public GameObject pausePanel;
    public ParallexHandler road;
    public PropSpawner spawner;
    public GameObject emptyCollder;

    /// <summary>
    /// Guards GameOver so only the first hit counts, even if several triggers fire.
    /// </summary>
    bool isGameOver;
	// Use this for initialization
	void Start ()
    {
        if (!Constant.mute)
            GetComponent<AudioSource>().Play();

    }

    public void addScore(int pScore)
    {
        score += pScore;
        scoretxt.text = score.ToString();
    }
	
	public IEnumerator GameOver(int wait,Props prop)
    {
        if (!isGameOver)
        {
            GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().gameOverSound();
            isGameOver = true;
            // Stops new spawns; the spawner's loop keeps waiting but skips spawning.
            spawner.Pause = true;
            emptyCollder.SetActive(true);
            int highestScore = PlayerPrefs.GetInt(Constant.ScoreKey, 0);
            // The stored high score is replaced only by a strictly larger score.
            if (score > highestScore)
            {
                PlayerPrefs.SetInt(Constant.ScoreKey, score);
            }
            Constant.score = score;
            // The road and every live prop are set to speed 0 so the scene freezes in place.
            road.SPEED = 0;
            GameObject[] props = GameObject.FindGameObjectsWithTag("Props");
            for (int i = 0; i < props.Length; i++)
            {
                props[i].GetComponent<Props>().speed = 0;
            }

            if (prop.pTag == Props.PROP_TAG.CIRCLE)
            {
                // A missed circle blinks three times, 0.3 s off and 0.3 s on, 1.8 s in all, before
                // the extra wait.
                for (int i = 0; i < 3; i++)
                {
                    prop.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.3f);
                    prop.gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.3f);
                }
            }


            // Scaled time; wait is 0 for a missed circle and 1 for a box hit.
            yield return new WaitForSeconds(wait);

            Application.LoadLevel(Constant.scene.Game_Over);
        }
    }
	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus==true)
		{
			// Going to the background pauses the game unless it is already paused, and never
			// unpauses it.
			if (!Constant.isPausedVar)
            {
                onPauseButtonPressed();
			}
		}
	}

    public void onPauseButtonPressed()
    {
        // The panel follows the state before the toggle, so it opens when pausing and closes when
        // resuming.
        pausePanel.SetActive(!Constant.isPausedVar);
        Constant.pauseResumeGame();
    }

    void onHomePressed()
    {
        // Only reached while paused, so this unpauses and restores time scale 1 before leaving for
        // the menu.
        Constant.isPausedVar = !Constant.isPausedVar;
        Constant.GAME_TIMESCALE = Constant.isPausedVar ? 0 : 1;
        Application.LoadLevel(Constant.scene.Main_Menu_Scene);
    }

	void loadHomeScreen()
	{
	}

	// Update is called once per frame
    void Update()
    {
        onBackPressed();
    }

    public void onBackPressed()
    {
        if (Application.platform == RuntimePlatform.Android)
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (Constant.isPausedVar)
                {
                    onHomePressed();
                }
                else
                    onPauseButtonPressed();
            }
    }
}
