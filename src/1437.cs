/*
 * Drives a plant that first fires five probe bullets, counts how many of them report a zombie hit,
 * and uses that count to pick its next animation state before five real bullets come from a shared
 * pool. Start finds a pool object by name, or creates one off-screen at (40, 40), and keeps its
 * _1437Pool component for every later spawn. Enabletry turns on the five probe objects and caches
 * their Trybulletof1437 components in trybulscp. shoottrybullet and Counthittimes read that array,
 * so they depend on Enabletry having filled it. The istwo and isone flags decide which pool method
 * fills each volley.
 */
using UnityEngine;

public class _1437 : AllPlants
{
    [SerializeField] public Transform firepoint;
    public Vector3 attackpoint;
    public float twoposs;
    public float onepos;

    public GameObject pool;
    public GameObject poolprefab;
    public _1437Pool poolscp;
    public float Randomthistime = 1;
    public bool checkhit;

    public int hittimes;
    public GameObject[] trybulletsof1437;
    public Trybulletof1437[] trybulscp;

    protected override void Start()
    {
        base.Start();
        attackpoint = firepoint.position;

        // Looks the pool up by the name Unity gives an instantiated prefab copy, so plants of this
        // kind share one pool once the first has created it.
        pool = GameObject.Find("1437pool(Clone)");
        if (pool == null)
        {
           pool = Instantiate(poolprefab, new Vector3(40f, 40f, 0f), Quaternion.identity);
        }

        // Probe setup is scheduled, 0.2 seconds later, only for plants placed left of x = 30.
        if(transform.position.x < 30f)
        {
            Invoke("Enabletry", 0.2f);
        }
      
        poolscp = pool.GetComponent<_1437Pool>();

    }

    protected override void Update()
    {
        base.Update();
    }


    #region RandomAttack
    public void shoottrybullet()
    {
        if (!istwo)
        {
            for (int i = 0; i < 5; i++)
            {
                trybulletsof1437[i].SetActive(true);
                trybulscp[i].Beiqiyong();
            }
        }
        // The 0.45 second delay gives the probes time to fly before Counthittimes reads their
        // hitzombie flags. The delay also runs when istwo skips the probes.
        Invoke("Counthittimes", 0.45f);

    }

    public void shoottruebullet()
    {
        if (!istwo && !isone)
        {
            Createcommonbullet();
        }
        if (isone)
        {
            Createonebullet();
        }
        if (istwo)
        {
            Createtwobullet();
        }
    }

    public void returntozero()
    {
        attackpoint = firepoint.position;
    }

    public void Createcommonbullet()
    {
        // Indices 1 to 5 make five pool calls, each passing a different index.
        for (int i = 1; i < 6; i++)
        {
            poolscp.Createdamage(firepoint.position, i);
        }
    }

    public void Createonebullet()
    {
        for (int i = 1; i < 6; i++)
        {
            poolscp.Createonedamage(firepoint.position, i);
        }
    }

    public void Createtwobullet()
    {
        for (int i = 1; i < 6; i++)
        {
            poolscp.Createtwodamage(firepoint.position, i);
        }
    }

    /// <summary>
    /// Consumes checkhit: a hit clears idle once and resets the flag, so the next check without a
    /// fresh hit returns to idle.
    /// </summary>
    public void Checkanim()
    {
        if (checkhit)
        {
            anim.SetBool("idle", false);
            checkhit = false;
        }
        else
        {
            anim.SetBool("idle", true);
        }
    }

    /// <summary>
    /// Example: if probes 0 and 3 report hitzombie, hittimes is 2 and checkhit becomes true. With
    /// istwo the probes are not counted and checkhit is set to true.
    /// </summary>
    public void Counthittimes()
    {
        if (!istwo)
        {
            hittimes = 0;
            for (int i = 0; i < 5; i++)
            {
                if (trybulscp[i].hitzombie)
                {
                    hittimes++;
                }
            }
            if (hittimes > 0)
            {
                checkhit = true;
            }
            else
            {
                checkhit = false;
            }
        }
        
        if(istwo)
        {
            checkhit = true;
        }
        
    }

    public void Enabletry()
    {
        trybulletsof1437[0].SetActive(true);
        trybulletsof1437[1].SetActive(true);
        trybulletsof1437[2].SetActive(true);
        trybulletsof1437[3].SetActive(true);
        trybulletsof1437[4].SetActive(true);
        trybulscp[0] = trybulletsof1437[0].GetComponent<Trybulletof1437>();
        trybulscp[1] = trybulletsof1437[1].GetComponent<Trybulletof1437>();
        trybulscp[2] = trybulletsof1437[2].GetComponent<Trybulletof1437>();
        trybulscp[3] = trybulletsof1437[3].GetComponent<Trybulletof1437>();
        trybulscp[4] = trybulletsof1437[4].GetComponent<Trybulletof1437>();
    }


    #endregion
}
