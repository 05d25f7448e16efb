/*
 * Probe bullet. Beenabled resets hit, re-enables the collider, launches at (vx, vy) and schedules
 * Disableitself 0.5 s later. The first zombie-layer trigger stops the bullet and disables the
 * collider so nothing more registers, then passes the collider to the overridable Hitzombie.
 */
using UnityEngine;

// 忍者茄子的探测子弹: 被启用后飞出去, 碰到僵尸就停在那里并记下 hit, 过一会儿关掉自己
public class Renzheqiezitry : MonoBehaviour
{
    public float vx;
    public float vy;
    public bool hit;
    protected Rigidbody2D rb;
    protected CircleCollider2D coll;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<CircleCollider2D>();
    }

    public void Beenabled()
    {
        hit = false;
        coll.enabled = true;
        rb.velocity = new Vector2(vx, vy);
        Invoke("Disableitself", 0.5f);
    }

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            hit = true;
            coll.enabled = false;
            rb.velocity = new Vector2(0, 0);
            Hitzombie(collision);
        }
    }

    protected virtual void Hitzombie(Collider2D collision)
    {
    }

    public void Disableitself()
    {
        gameObject.SetActive(false);
    }
}
