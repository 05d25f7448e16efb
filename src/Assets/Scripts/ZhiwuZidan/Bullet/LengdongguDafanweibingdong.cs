/*
 * Travels right at speed for distance units and then destroys itself. When it touches a
 * zombies-layer object whose HP is at most damage, it subtracts damage and spawns dafanweibingdong
 * and binghua at its own position.
 */
using UnityEngine;

public class LengdongguDafanweibingdong : MonoBehaviour
{
    AllZombies hitzombies;
    public GameObject dafanweibingdong;
    public GameObject binghua;
    public float damage;
    public float speed,distance;
    Rigidbody2D rb;
    float startx;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(speed, 0);
        // startx is fixed once at spawn, so a bullet starting at x 2 with distance 5 is removed
        // after passing x 7.
        startx = transform.position.x + distance;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x > startx)
        {
            Disappear();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            hitzombies=collision.gameObject.GetComponent<AllZombies>();
            // Zombies with more HP than damage are left untouched.
            if(hitzombies.HPzom <= damage)
            {
                hitzombies.HPzom -= damage;
                Instantiate(dafanweibingdong, transform.position, Quaternion.identity);
                Instantiate(binghua, transform.position, Quaternion.identity);
            }
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}
