/*
 * Throws a zombie in an arc, using a separate JudgeIntheair object that drifts at the same
 * horizontal speed. Start spawns that object, slows the zombie's animation to 0.1, hides yinying,
 * disables specialcoll and lifts the zombie slightly. Update moves the zombie along a falling arc
 * until it returns to starty, then DisJudge restores animation speed and colliders. If the judge
 * reports beblowed first, the zombie is marked in the air and the arc stops without DisJudge.
 * finishmission ends both paths.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class ThrowZombies : MonoBehaviour
{
    public GameObject ThisJudge;
    Rigidbody2D judgerb;
    JudgeIntheair  thisJudgescp;
    AllZombies thiszombie;
    public GameObject yinying;
    float randomspeed;
    float starty;
    public BoxCollider2D specialcoll;
    bool finishmission;
    /// <summary>
    /// Initial upward speed in units per second; acc is subtracted from it each second.
    /// </summary>
    public float upspeed = 3;
    public float acc = 6;

    void Start()
    {
        starty = transform.position.y;
        // The field is overwritten with the spawned instance, so DisJudge destroys the clone
        // rather than the prefab.
        ThisJudge = Instantiate(ThisJudge, transform.position, Quaternion.identity);
        thisJudgescp = ThisJudge.GetComponent<JudgeIntheair>();

        judgerb = ThisJudge.GetComponent<Rigidbody2D>();
        thiszombie = GetComponent<AllZombies>();
        randomspeed  = UnityEngine.Random.Range(-4f, -1f);
        thiszombie.animspeednormol = 0.1f;
        thiszombie.animspeedslowed= 0.1f;
        judgerb.velocity = new Vector2(randomspeed, 0);
        yinying.SetActive(false);
        if (specialcoll != null)
        {
            specialcoll.enabled = false;
        }
        // The 0.05 lift puts y above starty, so the first Update moves along the arc instead of
        // landing at once.
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f);
    }



    // Update is called once per frame
    void Update()
    {
        if (!finishmission)
        {
            // Idle is forced on each frame of the flight.
            if (!thiszombie.anim.GetBool("idle"))
            {
                thiszombie.anim.SetBool("idle", true);
            }

            if (ThisJudge != null)
            {
                if (thisJudgescp.beblowed)
                {
                    // A blow during flight hands the zombie to the airborne state. The flight
                    // stops here, and the judge and colliders are left as they are.
                    thiszombie.isbeingintheair = true;

                    finishmission = true;

                }
            }

            if (transform.position.y > starty)
            {
                // With upspeed 3 and acc 6, the rise is about 3t − 3t². The zombie peaks near 0.75
                // units after 0.5 s and returns to its start height after about 1 s.
                transform.position = new Vector3(transform.position.x + randomspeed * Time.deltaTime, transform.position.y + upspeed * Time.deltaTime, 0);
                upspeed -= acc * Time.deltaTime;
            }
            else
            {
                // Snaps back exactly to starty to cancel any overshoot from the last step.
                transform.position = new Vector3(transform.position.x, starty, 0);
                DisJudge();
            }

        }


    }
    /// <summary>
    /// Ends the throw: removes the judge, shows yinying, restores animation speeds 1 and 0.5,
    /// re-enables colliders and releases idle.
    /// </summary>
    public void DisJudge()
    {
        Destroy(ThisJudge);
        yinying.SetActive(true);
        transform.position = new Vector3(transform.position.x, starty, 0);
        thiszombie.animspeednormol = 1f;
        thiszombie.animspeedslowed = 0.5f;
        thiszombie.coll.enabled = true;
        if (specialcoll != null)
        {
            specialcoll.enabled = true;
        }

        thiszombie.anim.SetBool("idle", false);
        finishmission = true;
    }
}
