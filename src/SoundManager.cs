using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the game-over sound and index 1 the pickup sound.
    /// </summary>
    public AudioSource[] SoundsArray;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void pickupSound()
    {
        if (!Constant.mute)
            SoundsArray[1].Play();
    }

    public void gameOverSound()
    {
        if (!Constant.mute)
            SoundsArray[0].Play();
    }
}
