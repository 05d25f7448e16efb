/*
 * Switches the plant between two collider and HP setups, depending on whether another collider on
 * the plant mask overlaps it. With istwo, the plant is replaced by suhuapen at once.
 */
using UnityEngine;

public class Huapen : AllPlants
{
	private BoxCollider2D coll;
	private CircleCollider2D smallcoll;
    public LayerMask plant;
    public float range = 0.5f;

    public bool checkupon;
    public bool resethp;

    public GameObject suhuapen;

    protected override void Start()
	{
		base.Start();

		coll = GetComponent<BoxCollider2D>();
		smallcoll = GetComponent<CircleCollider2D>();
        if (isone)
        {
			HP = 1000;
			maxHP = 1000;
		}
	}

	protected override void Update()
	{
		base.Update();

        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, range, plant);

        // The circle can also find this plant's own collider when it is on the mask, so a count
        // above one means something else overlaps it.
        if(collider.Length >1)
		{
            checkupon = true;
            anim.SetBool("above", true);

		}
		else
		{
            checkupon = false;
            anim.SetBool("above", false);
        }

        if(istwo)
        {
            Instantiate(suhuapen, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }

        if (checkupon == true)
        {
            coll.enabled = false;
            smallcoll.enabled = true;
            // Clearing resethp lets the else branch restore normal HP once, on the first uncovered
            // frame. While covered, HP is rewritten to 31000 every frame.
            resethp = false;
            HP = 31000;
            maxHP = 31000;
        }
        else if(resethp == false)
        {
            coll.enabled = true;
            smallcoll.enabled= false;
            resethp = true;
            if(isone )
            {
				HP = 1000;
				maxHP = 1000;
			}
            else
            {
				HP = 300;
				maxHP = 300;
			}
        }
         
    }
}
