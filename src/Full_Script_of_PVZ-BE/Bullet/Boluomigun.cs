/*
 * A projectile that flies right at truebulletspeed and spins its image by rotationSpeed degrees
 * per second. Each time it touches a zombie-layer collider, it spawns ziprefab at its own position
 * and sets the image animator's "open" flag.
 */
using UnityEngine;

public class Boluomigun : trueBullet
{
    public GameObject image;
    public GameObject ziprefab;
    public float rotationSpeed;
    private Rigidbody2D rb;
    public Animator imageanim;
    public bool isone;
    public bool istwo;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(truebulletspeed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        float rotationAmount = rotationSpeed * Time.deltaTime;
        image.transform.Rotate(0f, 0f, rotationAmount);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            // Nothing limits this to one contact, so every zombie entered spawns another ziprefab.
            Instantiate(ziprefab, transform.position, Quaternion.identity);
            imageanim.SetBool("open", true);
        }
    }
}
