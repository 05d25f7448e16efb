/*
 * Runs a mine that arms underground and explodes once sbisbitting is set. Start schedules Isready
 * after readytime (1 second at level one), which sets "isready" and HP 300. Isout then swaps the
 * small collider and shadow for the big ones and sets hasbeenout. Enbaleboom spawns the explosion.
 * At level two, Checkdow and Grow look one cell ahead with Checkfront; Checkdow starts the "down"
 * animation and Grow leaves a copy behind and moves forward.
 */
using UnityEngine;

public class PotatoMine : AllPlants
{
    public GameObject bigshade;
    public GameObject smallshad;
    public GameObject smallboom; 
    public GameObject trygrow; 
    public GameObject itself; 

    public float readytime;

    public BoxCollider2D bigcoll;
    public BoxCollider2D smallcoll;

    public bool hasbeenout;

    public GameObject boom;

    public bool hasplantforward;
    public LayerMask plantslayer;

    private bool doomtoboom;
    protected override void Start()
    {
        base.Start();
        if (isone)
        {
            readytime = 1;
        }

        Invoke("Isready", readytime);
        bigshade.SetActive(false);
        smallshad.SetActive(true);

        hasplantforward = true;
        hasbeenout = false;
    }



    protected override void Update()
    {
        base.Update();

        // doomtoboom makes this run only once. HP is set to 300 and the big collider is turned off
        // on the first frame with sbisbitting set after surfacing.
        if (sbisbitting && hasbeenout && !doomtoboom)//压发得先出土
        {
            doomtoboom = true;
            anim.SetBool("readytoboom", true);
            HP = 300;
            bigcoll.enabled = false;
        }

        // Turns the small collider back on when both colliders are off. The exceptions are while
        // isbeingyabian is set or after arming, where both must stay off.
        if (!smallcoll.enabled && !bigcoll.enabled && !isbeingyabian && !doomtoboom)
        {
            smallcoll.enabled = true;
        }

        if(isbeingyabian)
        {
            bigcoll.enabled = false;
            smallcoll.enabled = false;
        }

        Die();

    }

    public void Isout()
    {
        anim.SetBool("isout", true);
        bigcoll.enabled = true;
        smallcoll.enabled = false;

        bigshade.SetActive(true);
        smallshad.SetActive(false);
        hasbeenout = true;
    }

    public void Isready()
    {
        anim.SetBool("isready", true);
        HP = 300;
    }

    public void Enbaleboom()
    {
        SoundYinxiao.InstanceYinxiao.PotatomineAudio();

        Instantiate(boom, new Vector3(transform.position.x,transform.position.y+0.2f,transform.position.z), Quaternion.identity);

        Instantiate(smallboom, transform.position, Quaternion.identity);
    }

    public void Checkdow()//checkdow是检测前面再没有别的植物的时候才下潜
    {
        if (istwo)
        {
            Checkfront();
            if (!hasplantforward)//前面没有别的植物
            {
                anim.SetBool("down", true);
            }
        }
        
    }

    public void Setdownupfalse()
    {
        anim.SetBool("down", false);
        bigshade.SetActive(true);
        

    }

    public void Grow()//生长（强化植物的特技
    {
        Checkfront();
        if (!hasplantforward)//前面没有别的植物
        {
            
            // The copy takes the current cell, 0.3 higher, and this instance moves one cell (1.29)
            // to the right, so each Grow call leaves one more mine behind.
            Instantiate(itself,new Vector3(transform.position.x, transform.position.y + 0.3f, 0),Quaternion.identity);
            transform.position =new Vector3( transform.position.x + 1.29f ,transform.position.y ,0);
            hasplantforward = true;
        }
    }

    public void Checkfront()
    {
        if(transform.position.x < 3.8)
        {
            // Example: at x 2.0 the 1.28-square box is centred at x 3.29, one cell ahead. At x 3.8
            // or beyond, the cell ahead always counts as occupied.
            Collider2D[] frontplants = Physics2D.OverlapBoxAll(new Vector2(transform.position.x + 1.29f, transform.position.y - 0.05f), new Vector2(1.28f, 1.28f), 0f, plantslayer);
            int frontnumber = 0;
            foreach (Collider2D one in frontplants)
            {
                frontnumber++;
            }
            if (frontnumber > 0)
            {
                hasplantforward = true;
            }
            else
            {
                hasplantforward = false;
            }
        }
        else
        {
            hasplantforward = true;
        }

    }

}
