using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the game-over sound and index 1 the pickup sound, as the methods below use them.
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

    public void carHitSound()
    {
        if (!Constant.mute)
            SoundsArray[1].Play();
    }

    public void scoreIncreaseSound()
    {
        if (!Constant.mute)
            SoundsArray[0].Play();
    }
}
