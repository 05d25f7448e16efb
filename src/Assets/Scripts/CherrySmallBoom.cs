/*
 * Moves a spinning object along one random direction for half a second, then spawns smallboom in
 * its place and destroys itself. Start picks the direction once and schedules CreateSmallBoom.
 * Update re-applies speed along that direction every frame, so the velocity stays constant.
 */
using UnityEngine;

public class CherrySmallBoom : trueBullet
{
    public GameObject smallboom;
    public Rigidbody2D rb;
    protected BoxCollider2D BoxCollider2D;
    public float speed;
    private Vector2 randomDirection;
    public float rotationSpeed = 360f;
    protected override void Start()
    {
        base.Start();
        BoxCollider2D = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        GenerateRandomDirection();
        // Invoke finds the method by this string, so renaming CreateSmallBoom silently breaks the
        // delayed spawn.
        Invoke("CreateSmallBoom", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        // 旋转小炸弹
        float rotation = rotationSpeed * Time.deltaTime;
        this.transform.Rotate(0f, 0f, rotation);

        // Velocity is overwritten every frame, so collisions or forces cannot bend the path.
        rb.velocity = randomDirection * speed;
    }

    /// <summary>
    /// If both random components come out near zero, normalized gives a zero vector and the object
    /// stays still.
    /// </summary>
    void GenerateRandomDirection()
    {
        // 在-1到1的范围内生成随机X和Y分量
        randomDirection = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized;
    }

    public void CreateSmallBoom()
    {
        Instantiate(smallboom, this.transform.position, Quaternion.identity);

        Destroy(this.gameObject);
    }
}
