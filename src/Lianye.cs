/*
 * Switches colliders and HP depending on whether another collider on the plant mask overlaps it.
 * With istwo, it also spawns heal and image every healtime seconds while covered.
 */
using UnityEngine;
using UnityEngine.U2D;

public class Lianye : AllPlants
{
	private BoxCollider2D coll;
	private CircleCollider2D smallcoll;
    public LayerMask plant;
    public float range = 0.5f;

    public bool checkupon;
    public bool resethp;

    public float healtime = 15f;
    public GameObject heal;
    public GameObject image;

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
        if(istwo)
        {
            // InvokeRepeating reads healtime only here, so changing it later does not alter the
            // period. Createheal still rechecks checkupon on each tick.
            InvokeRepeating("Createheal", 0, healtime);
        }
	}

	protected override void Update()
	{
		base.Update();

        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, range, plant);

		if (colliders.Length > 1)
		{
			checkupon = true;
			anim.SetBool("above", true);
		}
		else
		{
			checkupon = false;
			anim.SetBool("above", false);
		}

        if (checkupon == true)
        {
            coll.enabled = false;
            smallcoll.enabled = true;
            resethp = false;
            // HP is pinned at 31000 on every covered frame; resethp makes the restore below run
            // only on the first uncovered frame.
            HP = 31000;
            maxHP = 31000;
        }
        else if (resethp == false)
        {
            coll.enabled = true;
            smallcoll.enabled = false;
            resethp = true;
            if (isone)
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

    public void Createheal()
    {
        if (istwo && checkupon)
        {
            Debug.Log("heal");
            Instantiate(heal, transform.position, Quaternion.identity);
            // image appears 0.2 units above the plant, with z forced to 0.
            Instantiate(image, new Vector3(transform.position.x, transform.position.y + 0.2f, 0), Quaternion.identity);
        }
    }
}
