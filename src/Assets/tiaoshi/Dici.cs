/*
 * Runs a plant that attacks through a shared DiciPool while a zombie is in a box at checkpoint,
 * and is removed once dicitimes reaches zero. Start finds or creates the pool at (40, 40). With
 * istwo, Start also rerolls thisposs every 2 seconds, and that roll decides whether the plant
 * survives running out.
 */
using UnityEngine;

public class Dici : AllPlants
{
	[SerializeField] public Transform firpoint;
	[SerializeField] public Transform checkpoint;
	[SerializeField] public LayerMask zombies;

	[SerializeField] public GameObject Cipre;

	public GameObject pool;
	public GameObject poolprefab;
	public DiciPool poolscp;
	public float twoposs;
    public float thisposs;

    protected override void Start()
	{
		base.Start();

        if (istwo)
        {
            InvokeRepeating("Givethispos", 0, 2);
        }

		pool = GameObject.Find("Dicipool(Clone)");
		if (pool == null)
		{
			pool = Instantiate(poolprefab, new Vector3(40f, 40f, 0f), Quaternion.identity);
		}
		poolscp = pool.GetComponent<DiciPool>();
	}

	protected override void Update()
	{
		base.Update();

        // Cipre spawns in the same frame that the block below resets dicitimes to 3000, so it is
        // created once per depletion.
        if(dicitimes <=0)
        {
            Instantiate(Cipre, transform.position, Quaternion.identity);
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

        if (dicitimes <= 0)
        {
            if (!istwo)
            {
                // Raising dicitimes to 3000 keeps this block from running again during the 0.1
                // seconds before removal.
                dicitimes = 3000;
                HP = 1000;
                Invoke("simpledestroy", 0.1f);
            }
            else
            {
                // A roll under twoposs keeps the plant: dicitimes is parked at 3000, then set to 1
                // after 2 seconds, one step above the removal threshold. A roll at or above
                // twoposs removes the plant after 0.05 seconds.
                if(thisposs < twoposs)
                {
                   dicitimes = 3000;
                   Invoke("Resetdicitimes", 2f);
                }
                else
                {
                    dicitimes = 3000;
                    Invoke("simpledestroy", 0.05f);
                }
            }
            
        }
        if(HP < 0 )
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
        if (isone)
        {
            poolscp.Createonedamage(firpoint.position);
        }
        else
        {
            poolscp.Createdamage(firpoint.position);
        }
    }

    public void Attacktoidle()
	{
		anim.SetBool("idle", true);
	}
    #endregion

    public void Resetdicitimes()
	{
		dicitimes = 1;
	}

    public void Givethispos()
    {
        thisposs = Random.Range(0f, 1f);
    }



}
