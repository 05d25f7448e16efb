/*
 * Reusable shot that Beiqiyong relaunches from its Start position: it clears hitzombie, re-enables
 * the collider, sets velocity from vx and vy, and deactivates itself 0.5 seconds later. Touching
 * the zombies or Mubei layer sets hitzombie and turns the collider off, so one launch registers
 * one contact. Beiqiyong needs Start to have cached the components.
 */
using UnityEngine;

public class Trybulletof1437 : MonoBehaviour
{
    public float vx;
    public float vy;
    public bool hitzombie;
    Rigidbody2D rb;
    CircleCollider2D coll;
    public Vector3 startpos;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<CircleCollider2D>();
        startpos = transform.position;
    }

    public void Beiqiyong()
    {
        hitzombie = false;
        coll.enabled = true;
        rb.velocity = new Vector2(vx, vy);
        transform.position = startpos;
        Invoke("Disableitself", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("zombies") || collision.gameObject.layer == LayerMask.NameToLayer("Mubei"))
        {
            hitzombie = true;
            coll.enabled = false;
        }
    }

    public void Disableitself()
    {
        gameObject.SetActive(false);
    }
}
