/*
 * Moves an object from its starting local position to positionTarget with an iTween, after a short
 * delay, each time it is enabled. Awake records the start position, and OnDisable can stop the
 * tween and restore that position so the next enable replays the move.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimatedMoveToPosition : MonoBehaviour
{

    	
		public Vector3 positionTarget ;
	    private Vector3 positionOriginal ;

	    public float time = 1;

	    public float delay = 0.1f;

	    public bool shouldAnimate = true;
	    public bool shouldResetOnDisable ;

	   	public iTween.EaseType easetype = iTween.EaseType.linear;



		// Use this for initialization
		void Awake () 
		{
			// Captured once in Awake, before any OnEnable, so it is the authored position rather
			// than a tweened one.
			positionOriginal = transform.localPosition;
		
		}



		void OnEnable()
		{
			if (shouldAnimate)
				StartCoroutine(startAfterDelay());
			else
			{
			  // With animation off, the object jumps straight to the target when resetting is
			  // enabled; otherwise it stays where it is.
			  if (shouldResetOnDisable )
					transform.localPosition = positionTarget;
				return;
			}
		}

	   void OnDisable()
	   { 
	   		if(shouldResetOnDisable)
			{
				iTween.Stop(gameObject);
				transform.localPosition = positionOriginal;
			}
	   }

		IEnumerator startAfterDelay()
	    {
			yield return new WaitForSeconds(delay);

			// Local-space move, matching the localPosition values stored and restored above.
			iTween.MoveTo (gameObject,iTween.Hash ("position", positionTarget,
			                                       "time",time,
			                                       "islocal",true,
			                                      "easetype",easetype));
		}


 
}
