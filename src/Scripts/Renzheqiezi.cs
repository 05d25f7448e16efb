/*
 * A shooter that aims with a child try object. Shoottrybullet reactivates that object at firepoint
 * and calls its Beenabled. While the object's hit flag is set, Update copies its position into
 * trypossition. Changetoattack starts the attack once a hit was seen. Shoottruebullet clears both
 * hit flags, plays a sound and spawns a projectile, passing trypossition to its Renzheqiezifeibiao
 * through Setrotationcenter.
 */
using UnityEngine;

public class Renzheqiezi : AllPlants
{
    public GameObject trybullet;
    public GameObject feibiao;
    public GameObject jufeng;
    public GameObject superjufeng;
    public GameObject thisfb;
    public GameObject thisjf;
    public GameObject thissujuf;
    public GameObject twobullet;
    private Renzheqiezitry thistry;
    private Renzheqiezifeibiao feibiaoscp;
    private Renzheqiezifeibiao jufengscp;
    private Renzheqiezifeibiao superjufengscp;
    public float oneposs;
    public float superposs;
    public Transform firepoint;
    public Vector2 trypossition;
    public bool tryhit;
    private AudioSource singyinxiao;

    protected override void Start()
    {
        base.Start();
        // The try object is one existing object that is reactivated and moved each shot rather
        // than a new instance, so its component is fetched once here.
        thistry = trybullet.GetComponent<Renzheqiezitry>();
        if (transform.position.x < 25.0f)
        {
            trybullet.SetActive(true);
        }
        singyinxiao = gameObject.GetComponent<AudioSource>();
    }

    protected override void Update()
    {
        base.Update();
        // While hit stays true this runs every frame, so trypossition keeps following the try
        // object until Shoottruebullet clears the flag.
        if (thistry.hit)
        {
            trypossition = trybullet.transform.position;
            tryhit = true;
        }
    }

    public void Shoottrybullet()
    {
        trybullet.SetActive(true);
        trybullet.transform.position = firepoint.position;
        thistry.Beenabled();
    }

    public void Changetoattack()
    {
        if(tryhit)
        {
            tryhit=false;
            anim.SetBool("attack", true);
        }
    }

    public void Shoottruebullet()
    {
        tryhit = false;
        thistry.hit = false;
        singyinxiao.Play();
        if (!isone)
        {
           thisfb = Instantiate(twobullet,firepoint.position,Quaternion.identity);
           feibiaoscp = thisfb.GetComponent<Renzheqiezifeibiao>();
           feibiaoscp.Setrotationcenter(trypossition);
        }
        else
        {
            // One roll picks the kind: with superposs 0.1 and oneposs 0.4, a roll of 0.05 gives
            // superjufeng, 0.25 gives jufeng and 0.7 gives feibiao.
            float roll = Random.Range(0.0f, 1.0f);
            if(roll < oneposs && roll > superposs)
            {
                thisjf = Instantiate(jufeng, firepoint.position, Quaternion.identity);
                jufengscp = thisjf.GetComponent<Renzheqiezifeibiao>();
                jufengscp.Setrotationcenter(trypossition);
            }
            else if(roll <= superposs)
            {
                thissujuf = Instantiate(superjufeng, firepoint.position, Quaternion.identity);
                superjufengscp = thissujuf.GetComponent<Renzheqiezifeibiao>();
                superjufengscp.Setrotationcenter(trypossition);
            }
            else
            {
                thisfb = Instantiate(feibiao, firepoint.position, Quaternion.identity);
                feibiaoscp = thisfb.GetComponent<Renzheqiezifeibiao>();
                feibiaoscp.Setrotationcenter(trypossition);
            }
        }
    }

    public void Attacktoield()
    {
        anim.SetBool("attack", false);
    }
}
