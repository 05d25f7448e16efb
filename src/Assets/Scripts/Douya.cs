/*
 * Moves the animation through stages while sbisbitting is set and resets five seconds after the
 * last zombie sighting. starthp and Presenttime start at 30000 as markers meaning "not recorded".
 * The first frame with sbisbitting set stores the current HP and time. Later frames compare the HP
 * lost against starthp to raise "1to2" and "2to3", and every frame with a zombie in range
 * refreshes Presenttime. The reset clears all flags and markers, spawns yanwu and, at level two,
 * sets HP to 4000 and spawns huifu.
 */
using UnityEngine;

public class Douya : AllPlants
{
    public Transform firepoint;
    public Transform checkpoint;
    public LayerMask zombies;
    public bool isattacking;
    public bool createtwo;

    public GameObject onebullet;
    public GameObject twobullet;
    public GameObject bo;
    public GameObject yanwu;
    public GameObject huifu;

    public float Presenttime;

    public float starthp;

    public int createtimes;
    protected override void Start()
    {
        base.Start();
        starthp = 30000f;

        Presenttime = 30000f;
        halfsize = new Vector2(length, wide);
    }

    protected override void Update()
    {
        
        base.Update();
        if (sbisbitting)
        {
            if (Presenttime > 20000)
            {
                Presenttime = Time.time;
            }
            if (!isone)
            {
                anim.SetBool("goto1",true);
            }

            if(isone)
            {
                anim.SetBool("two", true);
                if (createtwo == false)
                {
                    Instantiate(bo, transform.position, Quaternion.identity);
                    if(createtimes == 0)
                    {
                        // createtimes limits yanwu to one spawn per cycle. The 2to3 branch below
                        // shares this counter, and the reset clears it.
                        Instantiate(yanwu, transform.position, Quaternion.identity);
                        createtimes++;
                    }
                    

                    createtwo = true;
                    anim.SetBool("returntoidle", false);
                }
            }

            if(starthp>=20000)
            {
                starthp = HP;
            }

        }

        // starthp below 10000 means a real HP was recorded. Example: with 4000 recorded, HP 3400
        // is 600 lost and raises 1to2; HP 2900 is 1100 lost and raises 2to3 as well.
        if (starthp < 10000 && starthp > HP + 500)
        {
            anim.SetBool("1to2", true);
        }
        if (starthp < 10000 && starthp > HP + 1000)
        {
            anim.SetBool("2to3", true);
            if (createtimes == 0)
            {
                createtimes++;
                Instantiate(yanwu, transform.position, Quaternion.identity);
            }
        }

        if (thereisazombie)
        {           
                anim.SetBool("haszom",true);
                Presenttime = Time.time;            
        }
        
        else
        {  
                anim.SetBool("haszom", false);         
        }


        // While Presenttime holds the 30000 marker this stays false, because Time.time would need
        // to reach 30005 seconds. A zombie sighting is what stores a real time and starts the
        // five-second wait.
        if (Presenttime <= Time.time -5)
        {
            anim.SetBool("returntoidle", true);
            anim.SetBool("1to2",false);
            anim.SetBool("2to3", false);
            anim.SetBool("two", false);

            Presenttime = 30000f;
            starthp = 30000f;

            createtwo = false;

            Instantiate(yanwu, transform.position, Quaternion.identity);
            createtimes = 0;


            if(istwo)
            {
                HP = 4000f;
                Instantiate(huifu, transform.position, Quaternion.identity);
            }

            
        }
        


    }

    public void shoottrybullet()
    {
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
        {
            thereisazombie = true;
        }
        else
        {
            thereisazombie = false;
        }
    }


    public void Createdamage()
    {
        
        if (isone)
        {
            // At level one this spawns twobullet; every other level spawns onebullet.
            Instantiate(twobullet, firepoint.position, Quaternion.identity);
        }
        else
        {
            Instantiate(onebullet, firepoint.position, Quaternion.identity);
        }
       
    }

    public void ChangePresenttime()
    {
    }

    public void FalseGoto1()
    {
        anim.SetBool("goto1", false);
        anim.SetBool("returntoidle", false);
        sbisbitting = false;
    }
}
