/*
 * Process-wide game state and helpers shared by every scene: the time scale and pause flag, the
 * last run's score, the mute flag, PlayerPrefs key names and scene names. pauseResumeGame flips
 * the pause flag and the time scale together, and Car pushes GAME_TIMESCALE into Time.timeScale
 * each frame. _sync lets coroutines hold while paused, and AnimateText counts a TextMesh between
 * two integers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Constant
{
    /// <summary>
    /// 1 while playing and 0 while paused; kept in step with isPausedVar by pauseResumeGame.
    /// </summary>
    public static int GAME_TIMESCALE = 1;

    public static string ScoreKey = "pScore";

    public static string TutorialPlayed = "TutorialPlayed";
    #region Scenes
    public class scene
    {
        public const string Game_Play_Scene = "GamePlayScene";
        public const string Main_Menu_Scene = "MainMenu";
        public const string Game_Over = "GameOver";
        public const string Tutorial_Scene = "TutorialScene";
    }
    #endregion

    public static string Current_Scene = "MainMenu";

    public static bool mute;
   
    #region
    /// <summary>
    /// Returns null when unpaused or when the behaviour's object is inactive, so a caller's yield
    /// just waits one frame; otherwise it starts PauseRoutine, and the yield lasts until play
    /// resumes.
    /// </summary>
    public static Coroutine _sync(MonoBehaviour onBehaviour)
    {
        if (GAME_TIMESCALE == 1)
        {
            return null;
        }
        if (!onBehaviour.gameObject.activeSelf)
        {
            return null;
        }
        return onBehaviour.StartCoroutine(PauseRoutine());
    }

    public static IEnumerator PauseRoutine()
    {
        while (GAME_TIMESCALE != 1)
        {
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForEndOfFrame();
    }
    public static bool isPausedVar = false;
    /// <summary>
    /// Last run's score, set by HUD.GameOver and read by the game-over screen.
    /// </summary>
    public static int score = 0;
    #endregion
    public static bool pauseResumeGame()
    {
        isPausedVar = !isPausedVar;
        GAME_TIMESCALE = isPausedVar ? 0 : 1;
        return isPausedVar;
    }

    #region

    public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
    {
        mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
    }

    /// <summary>
    /// Counts in floats so fractional per-frame steps add up; e.g. 0 to 30 over 1 s is 30 per
    /// second, about 0.5 per frame at 60 fps.
    /// </summary>
    static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
    {
        float speed = (to - from) / time;
        // Equal from and to give speed 0, so both loops are skipped and only the target is
        // written.
        if (speed > 0)
        {
            while (from < to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = "" + (int)from;
            }
        }
        else
        {
            while (from > to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = "" + (int)from;
            }
        }
        // from usually overshoots on its last step, so the exact target is written at the end.
        txt.text = "" + (int)to;
    }


    #endregion
}
