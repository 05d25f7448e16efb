/*
 * Short-lived object that records in hitplants whether it touches a "plants" collider. It is
 * destroyed after 0.2 seconds, or at once and marked as a hit when spawned to the right of the
 * lastground object.
 */
using UnityEngine;

public class Tudoutry : MonoBehaviour
{
    public bool hitplants;

    GameObject lastground;
    void Start()
    {
        Invoke("disappear", 0.2f);
        lastground = GameObject.Find("lastground");
        if(transform.position.x > lastground.transform.position.x)
        {
            hitplants = true;
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("plants"))
        {
            hitplants = true;
            Debug.Log("tryhit");
        }
    }
    public void disappear()
    {
        Destroy(gameObject);
    }
}
