/*
 * Trigger at the bottom of the play area that ends the game when a circle prop slips past the car;
 * boxes passing through are ignored.
 */
using UnityEngine;

public class BottomLine : MonoBehaviour
{

    public HUD mHud;
    float zOffset = 0.01f;

		// Use this for initialization
		void Start () 
    {
		
	    }
	
		// Update is called once per frame
		void Update ()
        {
            // Moves z between its start and 0.01 above it on alternate frames and wakes the
            // rigidbody, so the body never stays still or asleep between frames.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + zOffset);
            zOffset *= -1;
            rigidbody.WakeUp();
        }

        void OnTriggerEnter(Collider collider)
        {
            Props pObj = collider.gameObject.GetComponent<Props>();
            if (pObj != null && pObj.pTag == Props.PROP_TAG.CIRCLE)
            {
                // A wait of 0 seconds: the scene changes right after the circle's blink in
                // HUD.GameOver.
                StartCoroutine(mHud.GameOver(0, pObj));
            }
            else
            {
            }
        }
}
