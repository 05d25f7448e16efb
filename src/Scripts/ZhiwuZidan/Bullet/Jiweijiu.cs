/*
 * Launches leftward at a random speed from 0.5 to 6, with a vertical speed of 1.29 times a random
 * whole number. The range of that number depends on the height relative to the "upmax" and
 * "downmax" markers. Createfire spawns Fire at firepoint and destroys this object.
 */
using UnityEngine;

public class Jiweijiu : MonoBehaviour
{
    public GameObject upmax, downmax;
    Rigidbody2D rb;
    public int lines;
    public GameObject Fire,firepoint;
    // Start is called before the first frame update
    void Start()
    {
        upmax = GameObject.Find("upmax");
        downmax = GameObject.Find("downmax");
        rb = GetComponent<Rigidbody2D>();
        if (transform.position.y < upmax.transform.position.y - 1.29f && transform.position.y > downmax.transform.position.y + 1.29f)
        {
            // Integer Random.Range excludes its maximum, so this gives -1, 0 or 1. The edge
            // branches give -2..0 near the top and 0..2 near the bottom.
            lines=Random.Range(-1, 2);
            rb.velocity = new Vector2(-Random.Range(0.5f,6f), 1.29f * lines);
        }
        if (transform.position.y > upmax.transform.position.y - 1.29)
        {
            lines=Random.Range(-2, 1);
            rb.velocity = new Vector2(-Random.Range(0.5f,6f), 1.29f * lines);
        }
        if (transform.position.y < downmax.transform.position.y + 1.29f)
        {
            lines=Random.Range(0, 3);
            rb.velocity = new Vector2(-Random.Range(0.5f, 6f), 1.29f * lines);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Createfire()
    {
        Instantiate(Fire, firepoint.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

}
