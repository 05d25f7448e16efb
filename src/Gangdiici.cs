/*
 * Runs a plant that attacks through a shared GangdiciPool while a zombie is in a box at
 * checkpoint. As dicitimes falls, it deactivates the child objects middlebigci and rightbigci, and
 * it is removed when dicitimes reaches zero or HP drops below zero. With istwo, Start sets
 * dicitimes to 18.
 */
using UnityEngine;

public class Gangdiici : AllPlants
{
	[SerializeField] public Transform firpoint;
	[SerializeField] public Transform checkpoint;
	[SerializeField] public LayerMask zombies;

	[SerializeField] public GameObject Cipre;

	public GameObject pool;
	public GameObject poolprefab;
	public GangdiciPool poolscp;
    public float oneposs;

    public GameObject middlebigci;
	public GameObject rightbigci;

    SpriteRenderer midspr;
    SpriteRenderer rigspr;

    public bool closemiddle;
    public bool closeright;

    protected override void Start()
    {
        base.Start();
        if(istwo)
        {
           dicitimes = 18;
        }

        midspr = middlebigci.GetComponent<SpriteRenderer>();
        rigspr = rightbigci.GetComponent<SpriteRenderer>();

        // Both child sprites get the negated, truncated orderinlayer plus one; an orderinlayer of
        // 4 gives -3.
        midspr.sortingOrder = -(int)orderinlayer + 1;
        rigspr.sortingOrder = -(int)orderinlayer + 1;

        pool = GameObject.Find("Gangdicipool(Clone)");
		if (pool == null)
		{
			pool = Instantiate(poolprefab, new Vector3(40f, 40f, 0f), Quaternion.identity);
		}
		poolscp = pool.GetComponent<GangdiciPool>();
	}

	protected override void Update()
	{
		base.Update();

		// Thresholds of 6 and 3 turn off rightbigci and then middlebigci, and each flag limits its
		// SetActive call to once. Starting from 18, the right object goes at 6, the middle one at
		// 3, and the plant at 0.
		if (dicitimes <= 3 && !closemiddle)
		{
            closemiddle = true;
			middlebigci.SetActive(false);
		}

        if (dicitimes <= 6 && !closeright)
        {
            closeright = true;
            rightbigci.SetActive(false);
        }

        Collider2D collider = Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies);
		if (collider)
		{
			thereisazombie = true;
			anim.SetBool("idle", false);
		}
		else
		{
			thereisazombie = false;
			anim.SetBool("idle", true);
		}

        if(dicitimes <= 0)
        {
            simpledestroy();
        }

        if(HP < 0)
        {
            simpledestroy();
        }

        if (isbeingyabian)
        {
            Destroy(gameObject);
        }


	}

	#region Attack 

	public void Createdamage()
    {
        poolscp.Createdamage(firpoint.position);  
	}

    public void CreateOnedamage()
    {
        // The roll happens only with isone; an oneposs of 0.25 lets about one call in four add the
        // extra damage.
        if (isone &&(Random.Range(0f, 1f) < oneposs))
        {
            poolscp.Createonedamage(firpoint.position);
        }
    }

    public void Attacktoidle()
	{
		anim.SetBool("idle", true);
	}
	#endregion

}
