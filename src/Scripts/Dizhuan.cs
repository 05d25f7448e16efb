/*
 * A tile marker. Each frame it switches its sprite depending on whether any collider on the plants
 * layer lies within 0.64 units. On creation it asks overlapping objects on the Dizhuan layer to
 * remove themselves. A tile only obeys that request once wasbefore is set, one second after its
 * own Start, so a newly placed tile replaces older ones.
 */
using UnityEngine;

public class Dizhuan : MonoBehaviour
{
    public LayerMask plants, zombies;
    public bool checkupon, wasbefore, isone, istwo;
    private SpriteRenderer sprite;
    public Sprite hasplant, notplant;
    public GameObject cleandizhuan;

    protected virtual void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        Collider2D[] allcol = Physics2D.OverlapCircleAll(transform.position, 0.2f);
        // Invoke looks the method up by this name string, so renaming delaywasbefore would leave
        // wasbefore false forever.
        Invoke("delaywasbefore", 1.0f);
        foreach(Collider2D cur in allcol)
        {
            if(cur.gameObject.layer == LayerMask.NameToLayer ("Dizhuan"))
            {
                if(cur != this.gameObject)
                {
                    cur.gameObject.GetComponent<Dizhuan>().delaydes();
                }
            }
        }
    }

    protected virtual void Update()
    {
        if (Physics2D.OverlapCircleAll(transform.position, 0.64f, plants).Length >= 1)
        {
            checkupon = true;
            sprite.sprite = hasplant;
        }
        else
        {
            checkupon = false;
            sprite.sprite = notplant;
        }
    }

    public void delaydes()
    {
        if(wasbefore)
        {
            Destroy(gameObject);
        }
    }

    public void delaywasbefore()
    {
        wasbefore = true;
    }
}
