/*
 * Runs pooled debris that is tossed, spins, falls, fades and then returns to its ObjectPool. Each
 * enable resets the state: velocity x in [-2, 2] and y in [0, 2], gravity on, full opacity, and a
 * spin between 180 and 539 degrees per second with a random sign. Once the object falls height
 * below starty, Update stops it, fades it and schedules Disappear. Whoever spawns the object must
 * assign pool before Disappear runs.
 */
using UnityEngine.Pool;
using UnityEngine;

public class ThrowThings : MonoBehaviour
{
    public Rigidbody2D rb;
    public float height;
    public float starty;
    public float rotationSpeed;
    public SpriteRenderer sprite;
    public ObjectPool<GameObject> pool;
    public bool invokeonce;
    public float alpha;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sprite = GetComponent<SpriteRenderer>();
        rb.velocity = new Vector2(Random.Range(-2f, 2f), Random.Range(0, 2f));
        rb.gravityScale = 1;
        sprite.color = new Color(1, 1, 1, 1);
        alpha = 1f;
        starty = transform.position.y;
        // The integer Random.Range excludes its upper bound, so the spin is 180 to 539 degrees per
        // second.
        rotationSpeed = UnityEngine.Random.Range(180, 540);
        invokeonce = false;
        // A coin flip reverses the spin direction.
        if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
        {
            rotationSpeed = UnityEngine.Random.Range(-540, -180);
        }
    }

    private void OnEnable()
    {
        rb.velocity = new Vector2(Random.Range(-2f, 2f), Random.Range(0, 2f));
        rb.gravityScale = 1;
        sprite.color = new Color(1, 1, 1, 1);
        alpha = 1;
        rotationSpeed = UnityEngine.Random.Range(180, 540);
        invokeonce = false;
        if (UnityEngine.Random.Range(0f, 1f) < 0.5f)
        {
            rotationSpeed = UnityEngine.Random.Range(-540, -180);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 0f, rotationSpeed * Time.deltaTime);
        // height is the drop distance below the starting point at which the piece settles.
        if (transform.position.y < starty - height)
        {
            rb.velocity = new Vector2(0, 0);
            rotationSpeed = 0;
            rb.gravityScale = 0;

            if (alpha >= 0)
            {
                // Alpha drops by 0.5 per second. When Disappear fires one second later, alpha is
                // about 0.5 and the sprite is still half visible.
                alpha -= 0.5f * Time.deltaTime;
            }
            if (alpha <0)
            {
                alpha = 0;
            }
            sprite.color = new Color(1, 1, 1, alpha);

            // The guard keeps Invoke from being scheduled again on each frame spent below the
            // line.
            if (!invokeonce)
            {
                Invoke("Disappear", 1);
                invokeonce = true;
            }
        }
    }

    public void Disappear()
    {
        pool.Release(gameObject);
    }
}
