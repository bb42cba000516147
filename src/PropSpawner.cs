/*
 * Spawns obstacle rows while the game runs: after startDelay, each step puts one box and one
 * circle in different lanes, then waits. Every five steps the wait shortens and new props get
 * faster. HUD.GameOver sets Pause, which stops spawning while the loop keeps waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PropSpawner : MonoBehaviour
{
    public float interval;
    public float startDelay;
    public bool Pause;
    public Props Circle;
    public Props Box;
    int iterations = 0;
    /// <summary>
    /// Same lane x values as Car.
    /// </summary>
    float[] PositionArrayX = { -180, -60, 60, 180 };
    public float yOffset;
    public float yStartPostion;
    float intervalDelta = 0;
    float propSpeedDelta = 0;


    void Start()
    {
        StartCoroutine(spawnProps());
    }

    IEnumerator spawnProps()
    {
        yield return new WaitForSeconds(startDelay);
        int boxLane = 0;
        while (true)
        {
            if (!Pause)
            {

                iterations++;
                boxLane = SpawnBox();
                SpawnCircle(boxLane);
                // Every 5 spawns the interval shrinks by 0.2 s and prop speed rises by 40; e.g.
                // after 10 spawns, interval is 0.4 s shorter and props move 80 faster. The interval
                // only shrinks while the wait stays above zero.
                if (iterations % 5 == 0)
                {
                    if (intervalDelta + 0.2f < interval)
                        intervalDelta +=0.2f;
                    propSpeedDelta += 40;
                }
            }
            // The wait still applies while paused, so spawning resumes on the next interval after
            // Pause clears.
            yield return new WaitForSeconds(interval-intervalDelta);
        }
    }

    int SpawnBox()
    {
        // The integer Range excludes its upper bound, so boxes only go in lanes 0 to 2.
        int index = Random.Range(0, 3);

        Props obj = (Props)Instantiate(Box);
        // Added to the clone's prefab speed, so speed-ups apply only to newly spawned props.
        obj.speed += propSpeedDelta;
        // Height is randomised between yStartPostion and yStartPostion + yOffset.
        obj.transform.position = new Vector3(PositionArrayX[index], yStartPostion + Random.Range(0, yOffset), -0.5f);
        return index;
    }


    void SpawnCircle(int index)
    {
        Props obj = (Props)Instantiate(Circle);
        obj.speed += propSpeedDelta;
        // An offset of 1 or 2 lanes, wrapped at 4, keeps the circle off the box's lane; e.g. box
        // lane 2 puts the circle in lane 3 or 0.
        obj.transform.position = new Vector3(PositionArrayX[(index + Random.Range(1, 3)) % 4], yStartPostion + Random.Range(0, yOffset), -0.5f);

    }
}
