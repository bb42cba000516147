/*
 * Relays left and right button presses to the Car's lane moves.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
    public Car carObj;
	// Use this for initialization
	void Start () {
        
	}

    public void MoveLeftPressed()
    {
        carObj.MoveLeft();
    }

    public void MoveRightPressed()
    {
        carObj.MoveRight();
    }

}
