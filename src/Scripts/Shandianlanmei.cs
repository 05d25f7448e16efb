/*
 * A plant that targets one zombie picked at random from the whole scene. Gototrueattack and
 * Shoottruebullet both scan every GameObject for the zombies layer. Gototrueattack only switches
 * on the trueattack animation when at least one zombie exists. Shoottruebullet picks one zombie
 * and sends a lightning projectile toward it, passing on the plant's flags.
 */
using UnityEngine;

public class Shandianlanmei : AllPlants
{
    public SpriteRenderer sprite;
    public GameObject Shandian;
    public GameObject deszombie;
    public Transform Firepoint;
    public int zomnumbers;
    public int nonzombie;
    public int countednumber;
    public bool scenehaszom;

    protected override void Start()
    {
        base.Start();
    }
    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    public void Shoottruebullet()
    {
        zomnumbers = 0;
        // FindObjectsOfType<GameObject> returns active objects only, so inactive zombies are
        // neither counted nor chosen.
        GameObject[] Allzombies = FindObjectsOfType<GameObject>();
        foreach (GameObject currentthing in Allzombies)
        {
            if(currentthing.layer == LayerMask.NameToLayer("zombies"))
            {
                zomnumbers++;
            }
        }
        if (zomnumbers == 0)
        {
            scenehaszom = false;
        }
        else
        {
            // The int overload excludes the upper bound, so nonzombie runs from 1 to zomnumbers;
            // with 3 zombies it is 1, 2 or 3.
            nonzombie = Random.Range(1, zomnumbers + 1);
            countednumber = 0;
            foreach (GameObject currentthing in Allzombies)
            {
                if (currentthing.layer == LayerMask.NameToLayer("zombies"))
                {
                    // countednumber counts zombies up to nonzombie, and the extra increment below
                    // pushes it past so later zombies are not picked. With nonzombie 2, the second
                    // zombie found becomes deszombie.
                    if(countednumber < nonzombie)
                    {
                        countednumber++;
                    }
                    if(countednumber == nonzombie)
                    {
                        deszombie = currentthing;
                        countednumber ++;
                    }
                }               
            }
            if (deszombie != null)
            {
                Shandianlanmeibullet currentBullet = Instantiate(Shandian, Firepoint.position, Quaternion.identity).GetComponent<Shandianlanmeibullet>();
                if (isone)
                {
                    currentBullet.isone = true;
                }
                if (istwo)
                {
                    currentBullet.istwo = true;
                }
                currentBullet.MovetoDestination(deszombie);
            }
        }
    }

    public void Readytoattack()
    {
        anim.SetBool("attack", true);
    }

    public void Returntoidle()
    {
        anim.SetBool("attack", false);
        anim.SetBool("trueattack", false);
    }

    public void Gototrueattack()
    {
        zomnumbers = 0;
        GameObject[] Allzombies = FindObjectsOfType<GameObject>();
        foreach (GameObject currentthing in Allzombies)
        {
            if (currentthing.layer == LayerMask.NameToLayer("zombies"))
            {
                zomnumbers++;
            }
          
        }
        if (zomnumbers > 0)
        {
            anim.SetBool("trueattack", true);
        }
    }
}
