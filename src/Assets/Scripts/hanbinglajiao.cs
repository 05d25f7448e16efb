/*
 * Spawns danhuo objects in three rows that spread left and right from its position, one step every
 * 0.03 seconds. Its box collider is on only from 0.3 to 1 second, and disappear is called at 2
 * seconds.
 */
using UnityEngine;

public class hanbinglajiao : trueBullet
{
    public GameObject danhuo;
    BoxCollider2D coll;
    public float each = 0.75f;
    /// <summary>
    /// Starts at -1 so the first CreateEach places its column at offset 0.
    /// </summary>
    public float numbers = -1;
    public float vertical;
    // Start is called before the first frame update
    protected override void Start()
    {
        coll = GetComponent<BoxCollider2D>();
        Invoke("Delayenabledamage", 0.3f);
        Invoke("Delaydisenabledamage", 1f);
        Invoke("disappear", 2f);
        CreateEach();
    }

    public void Delayenabledamage()
    {
        coll.enabled = true;
    }

    public void Delaydisenabledamage()
    {
        coll.enabled = false;
    }

    public void CreateEach()
    {
        // numbers runs from 0 to 30, giving 31 steps of 6 spawns, or 186 danhuo, over about 0.9
        // seconds. At step 0 the left and right columns coincide.
        if(numbers < 30)
        {
            numbers += 1;
            // Rows sit 0.5 below the object and 1.29 above and below that. With each at 0.75, the
            // farthest columns are 22.5 units out.
            Instantiate(danhuo, new Vector2(this.transform.position.x + each * numbers, this.transform.position.y - 0.5f), Quaternion.identity);
            Instantiate(danhuo, new Vector2(this.transform.position.x + each * numbers, this.transform.position.y - 0.5f - 1.29f), Quaternion.identity);
            Instantiate(danhuo, new Vector2(this.transform.position.x + each * numbers, this.transform.position.y - 0.5f + 1.29f), Quaternion.identity);

            Instantiate(danhuo, new Vector2(this.transform.position.x - each * numbers, this.transform.position.y - 0.5f), Quaternion.identity);
            Instantiate(danhuo, new Vector2(this.transform.position.x - each * numbers, this.transform.position.y - 0.5f - 1.29f), Quaternion.identity);
            Instantiate(danhuo, new Vector2(this.transform.position.x - each * numbers, this.transform.position.y - 0.5f + 1.29f), Quaternion.identity);
            Invoke("CreateEach", 0.03f);
        }
    }
}
