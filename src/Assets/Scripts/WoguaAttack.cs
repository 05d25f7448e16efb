/*
 * Attack hitbox that applies tag-based effects on touching the zombies layer: small and middle
 * targets get Beingyabian, while big and car targets lose a fixed amount of HPzom. EnableBoxcoll
 * and DisableBoxcoll toggle the collider. EnableBoxcoll also plays ZaAudio and, for isone, spawns
 * aoe and bo at finishjump. For istwo, Lianhuatiao may clone the whole object at finishjump.
 */
using UnityEngine;

public class WoguaAttack : trueBullet
{
    BoxCollider2D coll;
    public bool isone;
    public bool istwo;
    public GameObject aoe;
    public GameObject bo;
    public float twoposs;
    public Vector3 doublejunppos;
    public Transform finishjump;

    protected override void Start()
    {
        base.Start();
        coll = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Declared with new, so it hides the base handler and calls it before applying its own
    /// effects.
    /// </summary>
    new void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        // Every branch sets diekind to 0 before acting. An object on the zombies layer with any
        // other tag only gets the base handling.
        if (LayerMask.LayerToName(other.gameObject.layer) == "zombies")
        {
            if (other.gameObject.tag == "small" || other.gameObject.tag == "middle")
            {
                AllZombies zom = other.gameObject.GetComponent<AllZombies>();
                zom.diekind = 0;
                zom.Beingyabian();
            }
            else if (other.gameObject.tag == "big")
            {
                AllZombies zom = other.gameObject.GetComponent<AllZombies>();
                zom.diekind = 0;
                // isone deals less: big targets lose 800 instead of 1800, and car targets 1800
                // instead of 2800.
                if (isone)
                {
                    zom.HPzom -= 800;
                }
                else
                {
                    zom.HPzom -= 1800;
                }
            }
            else if (other.gameObject.tag == "car")
            {
                AllZombies zom = other.gameObject.GetComponent<AllZombies>();
                zom.diekind = 0;
                if (isone)
                {
                    zom.HPzom -= 1800;
                }
                else
                {
                    zom.HPzom -= 2800;
                }
            }
        }        
    }
    
    public void EnableBoxcoll()
    {
        coll.enabled = true;
        SoundYinxiao.InstanceYinxiao.ZaAudio();
        if (isone)
        {
            // finishjump is read at call time, so the spawns follow wherever it currently is.
            doublejunppos = finishjump.position;
            Instantiate(aoe, doublejunppos, Quaternion.identity);
            Instantiate(bo, doublejunppos, Quaternion.identity);
        }
    }

    public void DisableBoxcoll()
    {
        coll.enabled = false;
    }

    public void Lianhuatiao()
    {
        // With twoposs 0.4, a copy appears on about 40% of calls. Instantiate copies istwo and
        // twoposs with the object, so the copy can chain again.
        if(istwo && UnityEngine.Random.Range(0f, 1f) < twoposs)
        {
            doublejunppos = finishjump.transform.position;
            Instantiate(this.gameObject, doublejunppos, Quaternion.identity);
        }
    }
}
