using UnityEngine;

public class tryBullet : MonoBehaviour
{
    // Start is called before the first frame update
    public float trybulletspeed=100;
    protected CircleCollider2D circleCollider2D;
    protected Rigidbody2D rb;
    public bool hitzombie;
    protected virtual void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        circleCollider2D = GetComponent<CircleCollider2D>();

        rb.velocity = new Vector2(trybulletspeed, 0);
    }
    
    // Update is called once per frame
    void Update()
    {
        // Velocity is forced every frame, so collisions never change the bullet's speed for long.
        rb.velocity = new Vector2(trybulletspeed, 0);
    }
    /// <summary>
    /// hitzombie only ever becomes true here; nothing in this class resets it.
    /// </summary>
    protected void OnTriggerEnter2D(Collider2D other)
    {
        // 检查碰撞的对象是否在指定的层中
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            hitzombie = true;
        }
    }
}
