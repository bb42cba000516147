/*
 * Falling obstacle or pickup: each frame it moves down at speed units per second and destroys
 * itself once below MinY. Car and BottomLine read pTag to tell circles from boxes; its own trigger
 * handler only logs.
 */
using UnityEngine;

public class Props : MonoBehaviour
{
    public PROP_TAG pTag;
    public float speed;
    public float MinY;
    public enum PROP_TAG
    {
        CIRCLE,
        BOX
    }
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Translate is relative to the prop's own axes, while the MinY check uses world y.
        transform.Translate(-Vector3.up * Time.deltaTime*speed);
        if (transform.position.y < MinY)
            Destroy(gameObject);
	}

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log("Collision");
        Props pObj = collider.gameObject.GetComponent<Props>();
        if (pObj != null)
        {
            Debug.Log("Collision"+pObj.pTag.ToString());
        }
    }
}
