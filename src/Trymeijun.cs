/*
 * A short-lived probe spawned around a growing cell. It reads the field bounds from four named
 * scene objects and removes itself if it was spawned outside them. On its first contact with a
 * Ground collider that carries groundplant, it either vanishes if the cell already holds plants or
 * leaves a notgrowmeijun in its place.
 */
using UnityEngine;

public class Trymeijun : MonoBehaviour
{
    private GameObject right;
    private GameObject up;
    private GameObject down;
    private GameObject left;
    public float uppos;
    public float downpos;
    public float rightpos;
    public float leftpos;

    private bool useonce;

    public GameObject notgrowmeijun;

    // Start is called before the first frame update
    void Start()
    {
        right = GameObject.Find("lastground");
        up = GameObject.Find("upmax");
        down = GameObject.Find("downmax");
        left = GameObject.Find("leftground");
        uppos = up.transform.position.y;
        downpos = down.transform.position.y;
        // The right bound gets 0.2 extra, so a probe sitting right at lastground's x still counts
        // as inside.
        rightpos = right.transform.position.x + 0.2f;
        leftpos = left.transform.position.x;


        if (transform.position.y > uppos || transform.position.y < downpos ||
            transform.position.x > rightpos || transform.position.x < leftpos)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // useonce is set only once a groundplant is found, so contacts with other layers, or with
        // ground lacking that component, don't use up the probe.
        if (!useonce)
        {
            if (collision.gameObject.layer == LayerMask.NameToLayer("Ground"))
            {
                groundplant ground = collision.GetComponent<groundplant>();
                if (ground != null)
                {
                    useonce = true;
                    if (ground.therehasbeenplants)
                    {
                        Destroy(gameObject);
                    }
                    else
                    {
                        Instantiate(notgrowmeijun, transform.position, Quaternion.identity);
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
