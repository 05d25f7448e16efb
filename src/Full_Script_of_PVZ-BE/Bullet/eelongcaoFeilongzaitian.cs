/*
 * A dragon projectile that crosses the field several times from different edges. Start builds a
 * box 3 units beyond the lastground, upmax, downmax and leftmax markers. Each time Update finds
 * the dragon outside that box, it counts a pass, and TransferToNewPosition places it at a random
 * unused entry with a fixed heading and velocity. Once canGoTimes passes are used up, it
 * disappears. Setspeed arms its collider and moves it to the bullet sorting layer.
 */
using UnityEngine;

public class LeilongcaoFeilongzaitian : trueBullet
{
    public int presentGoTimes;
    public int thistimerandom;
    public int canGoTimes = 7;
    public bool[] hasusedPosition = new bool[10];
    private GameObject lastground;
    private GameObject upmaxground;
    private GameObject downmaxground;
    private GameObject leftmaxground;
    private float upmaxy;
    private float downmaxy;
    private float rightmaxx;
    private float leftmaxx;
    private bool finishCoose;
    private Rigidbody2D rb;
    private BoxCollider2D coll;
    private SpriteRenderer sprite;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<BoxCollider2D>();
        sprite = GetComponent<SpriteRenderer>();
        // Lower positions draw in front: at y -1.5 the order is 150 - 50 = 100.
        sprite.sortingOrder = -(int)(100 * transform.position.y)-50;
        lastground = GameObject.Find("lastground");
        upmaxground = GameObject.Find("upmax");
        downmaxground = GameObject.Find("downmax");
        leftmaxground = GameObject.Find("leftmax");
        upmaxy = upmaxground.transform.position.y + 3;
        downmaxy = downmaxground.transform.position.y - 3;
        rightmaxx = lastground.transform.position.x + 3;
        leftmaxx = leftmaxground.transform.position.x - 3;
        // The clamp keeps every random entry index inside hasusedPosition.
        if (canGoTimes > hasusedPosition.Length)
        {
            Debug.Log("hasbug");
            canGoTimes = hasusedPosition.Length;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x>rightmaxx||transform.position.x <leftmaxx||transform.position.y>upmaxy||transform.position.y<downmaxy)
        {
            // Rotation and scale are reset first because the entry cases rotate relative to the
            // current transform. Without the reset, angles would add up pass after pass.
            transform.rotation = Quaternion.Euler(Vector3.zero);
            transform.localScale = new Vector3(1, 1, 1);
            presentGoTimes++;
            TransferToNewPosition();
        }
    }
    public void TransferToNewPosition()
    {
        // Restarts animation state "2" from its beginning on every pass, including the final one
        // before disappear.
        anim.Play("2",0,0);
        if (presentGoTimes < canGoTimes)
        {
            // Indices are redrawn until an unused one turns up, and that index is then marked
            // used, so no entry repeats. The loop only ends once an unused index is found among 0
            // to canGoTimes - 1.
            do
            {
                thistimerandom = Random.Range(0, canGoTimes);
                if (!hasusedPosition[thistimerandom])
                {
                    finishCoose = true;
                    hasusedPosition[thistimerandom] = true;
                }
                else
                {
                    finishCoose = false;
                }
            } while (!finishCoose);
            switch (thistimerandom){
                case 0:
                    transform.position = new Vector3(rightmaxx-3.8f-Random.Range(0f,5f), downmaxy +1, 0);
                    transform.Rotate(0,0,90);
                    rb.velocity = new Vector2(0, 20);
                    break;
                case 1:
                    transform.position = new Vector3(leftmaxx+1, downmaxy + 4.9f, 0);
                    rb.velocity = new Vector2(20, 0);
                    break;
                case 2:
                    transform.position = new Vector3(rightmaxx-1, upmaxy - 3.6f, 0);
                    transform.localScale = new Vector3(-1, 1, 0);
                    rb.velocity = new Vector2(-20, 0);
                    break;
                case 3:
                    transform.position = new Vector3(rightmaxx - 9.8f - Random.Range(0f, 5f), downmaxy + 1, 0);
                    transform.Rotate(0, 0, 45);
                    // Diagonal entries keep the speed near 20. (14, 14) has a length of about
                    // 19.8, and (16, -12) has a length of exactly 20 at an angle of about -36.9
                    // degrees, which matches the -37 rotation in case 6.
                    rb.velocity = new Vector2(14, 14);
                    break;
                case 4:
                    transform.position = new Vector3(rightmaxx - 1 - Random.Range(0f, 5f), downmaxy + 1, 0);
                    transform.Rotate(0, 0, -45);
                    transform.localScale = new Vector3(-1, 1, 1);
                    rb.velocity = new Vector2(-14, 14);
                    break;
                case 5:
                    transform.position = new Vector3(rightmaxx - 8.8f - Random.Range(0f, 5f), upmaxy - 1, 0);
                    transform.Rotate(0, 0, -90);
                    rb.velocity = new Vector2(0, -20);
                    break;
                case 6:
                    transform.position = new Vector3(rightmaxx - 18 + Random.Range(0f, 3f), upmaxy - 1, 0);
                    transform.Rotate(0, 0, -37);
                    rb.velocity = new Vector2(16, -12);
                    break;
                case 7:
                    transform.position = new Vector3(leftmaxx + 1, downmaxy + 8.8f, 0);
                    rb.velocity = new Vector2(20, 0);
                    break;

            }
        }
        else
        {
            disappear();
        }
    }
    public void Setspeed()
    {
        // The velocity is set to 15 to the right whatever heading the last entry used.
        rb.velocity = new Vector2(15, 0);
        coll.enabled = true;
        sprite.sortingLayerName = "bullet";
        sprite.sortingOrder = 2;
    }
}
