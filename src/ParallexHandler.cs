/*
 * Scrolls the road texture vertically, one step per frame in a coroutine started at Start. SPEED
 * sets the scroll rate in texture units per second; HUD sets it to 0 on game over, and
 * stopParallax makes it decay instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ParallexHandler : MonoBehaviour
{

    float yOffset;
    public float SPEED = 0.5f;
    bool isStopping;
    void Start()
    {
        StartCoroutine(startMovement());
    }

    public void stopParallax()
    {
        isStopping = true;
    }

    public void stopMovement()
    {
        StopAllCoroutines();
    }

    IEnumerator startMovement()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (isStopping)
            {
                // 1% decay per step; e.g. 0.5 falls to about 0.18 after 100 steps.
                SPEED *= 0.99f;
            }
            yOffset -= SPEED * Time.deltaTime;
            // Wraps the offset back into the range -1 to 0 so it never grows without bound.
            if (yOffset < -1)
            {
                yOffset += 1;
            }
            gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, yOffset));
            // Holds the loop while Constant reports a pause; otherwise waits one more frame.
            yield return Constant._sync(this);
        }
    }
}
