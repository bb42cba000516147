/*
 * Player car that steps between four fixed lanes and resolves hits with props. CarControl forwards
 * button presses to MoveLeft and MoveRight, which update the lane index and tween the x position
 * with a tilt punch. Triggers award a point for a circle and start HUD.GameOver for anything else.
 * Update also copies Constant.GAME_TIMESCALE into Time.timeScale every frame, which is how the
 * pause toggle takes effect.
 */
using UnityEngine;

public class Car : MonoBehaviour {
    /// <summary>
    /// Lane x positions, the same as PropSpawner's table; currentPosition indexes it and starts at
    /// lane 1 (x = -60).
    /// </summary>
    float[] PositionArrayX = {-180,-60,60,180};
    public float MinX;
    public float MaxX;
    int currentPosition = 1;
    public float MoveDelta;
    public HUD mHud;
    float zOffset = 0.01f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + zOffset);
        zOffset *= -1;
        rigidbody.WakeUp();
        Time.timeScale = Constant.GAME_TIMESCALE;
	}

    public void MoveLeft()
    {
        // Bounds are checked on the current lane's x, not the car's x mid-tween, so MinX, MaxX and
        // MoveDelta must allow exactly lanes 0 to 3.
        if (PositionArrayX[currentPosition] - MoveDelta > MinX)
        {
            currentPosition--;
            // Removes an iTween component left from the previous move, and rotation is zeroed so
            // the punch starts from upright.
            Destroy(GetComponent<iTween>());
            transform.eulerAngles = new Vector3(0, 0, 0);
            iTween.PunchRotation(gameObject, iTween.Hash("z", 45,
                                                        "time", 1f ,
                                                        "easetype",iTween.EaseType.linear));
            // Tweens only x to the lane value over 0.5 s; y and z are kept.
            iTween.MoveTo(gameObject, new Vector3(PositionArrayX[currentPosition], transform.position.y, transform.position.z), 0.5f);
        }
    }

    public void MoveRight()
    {
        // Example: with MoveDelta 120 and MaxX 200, lane 2 (x 60) gives 180 < 200 and moves to
        // lane 3, while lane 3 gives 300 and stays.
        if (PositionArrayX[currentPosition] + MoveDelta < MaxX)
        {
            currentPosition++;
            Destroy(GetComponent<iTween>());
            transform.eulerAngles = new Vector3(0, 0, 0);
            iTween.PunchRotation(gameObject, iTween.Hash("z", -45,
                                                        "time", 1f,
                                                        "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, new Vector3(PositionArrayX[currentPosition], transform.position.y, transform.position.z), 0.5f);
        }
    }


    #region collision detection
    public void HitCircle()
    {
    
    }

    public void HitBox()
    {
       
    }


    void OnTriggerEnter(Collider collider)
    {
        Props pObj = collider.gameObject.GetComponent<Props>();
        if (pObj != null)
        {
            // A circle is removed and gives one point and the pickup sound; any other prop, i.e. a
            // box, ends the run with a 1 s wait.
            if (pObj.pTag == Props.PROP_TAG.CIRCLE)
            {
                Destroy(pObj.gameObject);
                mHud.addScore(1);
                GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().pickupSound();
            }
            else
            {
                StartCoroutine(mHud.GameOver(1, pObj));

            }
        }
    }

    #endregion
}
