/*
 * Runs an eat-and-chew cycle. Every frame, Update counts colliders on the "zombies" layer inside a
 * fixed box beside the plant and sets thereiszom. The animation methods then step the animator
 * through idle, bigeat, chow and slaow. Bigeat spawns Bigmouthtrybullet and plays the eaten sound,
 * and chewing ends once Chowtimeplus has raised chowtimes to needtochowtimes.
 */
using UnityEngine;

public class BigMouthFlower : AllPlants
{
	public BoxCollider2D attackrange;
	public LayerMask detectionLayer;
	public float detectionRadius = 0.1f;
	public bool thereiszom;
	public bool iseating;
	public bool isidleing;
    public GameObject Bigmouthtrybullet;
    public bool ischowing;
	public int needtochowtimes = 42;
	public bool useonce;
    public int chowtimes;
	public int haseaten;
    public int zombienumber;
    public float twoposs;
	public float thistimeposs;

    public Vector3 center;
    public Vector3 size;

    protected override void Start()
    {
        base.Start();

        // The box is fixed in Start, offset right of and slightly below the pivot, so it does not
        // follow the plant afterwards.
        center = new Vector2(transform.position.x + 0.8441101f, transform.position.y + -0.2242217f);
        size = new Vector2(1.733904f, 0.6380972f);

        attackrange.enabled = false;
	}

    protected override void Update()
    {
        base.Update();

        // No layer mask is passed, so every collider in the box comes back and is filtered by
        // layer name below.
        Collider2D[] colliders = Physics2D.OverlapBoxAll(center, size, 0);
		zombienumber = 0;

		foreach (Collider2D collider in colliders)
        {
            if (LayerMask.LayerToName(collider.gameObject.layer) == "zombies")
            {
                zombienumber++;
            }
        }

        if(zombienumber > 0)
        {
           thereiszom = true;
        }
        else
        {
           thereiszom = false;
        }
	}
    
    public void Idletobigeat()
    {
        if(thereiszom)
        {
            anim.SetBool("bigeat", true);
        }
        anim.SetBool("idle", false);
    }

    public void Bigeat()
    {
        Instantiate(Bigmouthtrybullet, transform.position, Quaternion.identity);
        
        SoundYinxiao.InstanceYinxiao.EatenAudio();
	}

	public void Bigtochow()
    {
        anim.SetBool("bigeat", false);
        anim.SetBool("chow", true);

		if(istwo)
        {
            thistimeposs = Random.Range(0f, 1f);
            // With istwo and a roll under twoposs, chowtimes jumps to 41. Against the default
            // target of 42, one more Chowtimeplus then ends the chew.
            if (thistimeposs < twoposs)
            {
				chowtimes = 41;
			}

		}
       
		ischowing = true;

	}
    
    public void Chowtimeplus()
	{
        chowtimes++;
	}
	public void Chowtoslaow()
    {
		if (chowtimes >= needtochowtimes)
		{
            ischowing = false;
            haseaten ++;
            anim.SetBool("chow", false);
            anim.SetBool("slaow", true);
            // With isone, each finished meal shortens later chews by 4 until the target is 5 or
            // less: 42, 38, 34 and so on down to 6, then 2.
            if(isone && needtochowtimes > 5 )
            {
                needtochowtimes-=4;
            }
		}
	}

	public void Slaowtoidle()
    {
        anim.SetBool("slaow",false);
        anim.SetBool("idle",true);
        chowtimes = 0;
		thereiszom = false;
	}

  
}
