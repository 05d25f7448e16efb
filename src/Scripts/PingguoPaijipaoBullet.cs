/*
 * A lobbing shooter that measures range before it fires. Shoottrybullet launches three try objects
 * from three check points and keeps their PGPJPtry components. Update watches each one; on the
 * first frame its hitzombie is set, it records that object's horizontal distance from firepoint
 * and raises that lane's shouldhit flag. Checkshouldhit starts the attack animation if any lane is
 * flagged. Shoottruebullet fires one projectile per flagged lane, with speed proportional to the
 * measured distance, then clears every flag and distance.
 */
using UnityEngine;

public class PingguoPaijipao : AllPlants
{
    public Transform firepoint;
    public Transform upcheckpoint;
    public Transform middlecheckpoint;
    public Transform downcheckpoint;
    public GameObject pingguotrybullet;
    public GameObject uptrubullet, middletrubullet, downtrubullet;
    public GameObject uptry, middletry, downtry;
    public GameObject yanwu;
    public PGPJPtry uptryhit, middletryhit, downtryhit;
    public AudioSource fire;
    public float updestination, middledestination, downdestination;
    public bool shouldhitup, shouldhitmiddle, shouldhitdown;

    protected override void Start()
    {
        base.Start();
        fire = GetComponent<AudioSource>();
    }

    protected override void Update()
    {
        base.Update();
        // Dropping the references after the first reported hit means each try object is read at
        // most once, so the stored distance is where it first hit.
        if(uptryhit != null)
        {
            if(uptryhit.hitzombie)
            {
                // Only x is used: a try object 7 units right of firepoint gives updestination 7.
                updestination = uptry.transform.position.x - firepoint.transform.position.x;
                shouldhitup = true;
                uptry = null;
                uptryhit=null;
            }
        }
        if(middletryhit != null)
        {
            if(middletryhit.hitzombie)
            {
                middledestination = middletry.transform.position.x - firepoint.transform.position.x;
                shouldhitmiddle = true;
                middletry = null;
                middletryhit = null;
            }
        }
        if(downtryhit  != null)
        {
            if( downtryhit.hitzombie)
            {
                downdestination = downtry.transform.position.x - firepoint.transform.position.x;
                shouldhitdown = true;
                downtry = null;
                downtryhit = null;
            }
        }
    }

    public void Shoottrybullet()
    {
        uptry = Instantiate(pingguotrybullet, upcheckpoint.position, Quaternion.identity);
        uptryhit = uptry.gameObject.GetComponent<PGPJPtry>();
        middletry = Instantiate(pingguotrybullet, middlecheckpoint.position, Quaternion.identity);
        middletryhit = middletry.gameObject.GetComponent<PGPJPtry>();
        downtry = Instantiate(pingguotrybullet, downcheckpoint.position, Quaternion.identity);
        downtryhit = downtry.gameObject.GetComponent<PGPJPtry>();
        // After 1.8 seconds all references are dropped, so a try object that has not reported a
        // hit by then is ignored. Invoke calls by name, so renaming Settrynull would break this.
        Invoke("Settrynull", 1.8f);
    }

    public void Settrynull()
    {
        uptry = null;
        uptryhit = null;
        middletry = null;
        middletryhit = null;
        downtry = null;
        downtryhit = null;
    }
    public void Checkshouldhit()
    {
        if(shouldhitup || shouldhitmiddle ||shouldhitdown)
        {
            anim.SetBool("attack", true);
        }
    }

    public void Returntoidle()
    {
        anim.SetBool("attack", false);
    }

    public void Shoottruebullet()
    {
        if(shouldhitup)
        {
            // The spawned PingguopaijipaoBUllet gets the plant's flags and a speed; with
            // updestination 7 that is truebulletspeed 7 * 0.35 = 2.45.
            PingguopaijipaoBUllet currentbullet = Instantiate(uptrubullet, firepoint.position, Quaternion.identity).GetComponent<PingguopaijipaoBUllet>();
            if(isone)
            {
                currentbullet.isone = true;
            }
            if (istwo)
            {
                currentbullet.istwo = true;
            }
            currentbullet.truebulletspeed = updestination * 0.35f;
        }
        if(shouldhitmiddle)
        {
            PingguopaijipaoBUllet currentbullet = Instantiate(middletrubullet, firepoint.position, Quaternion.identity).GetComponent<PingguopaijipaoBUllet>();
            if(isone )
            {
                currentbullet.isone = true;
            }
            if(istwo)
            {
                currentbullet.istwo = true;
            }
            currentbullet.truebulletspeed = middledestination * 0.35f;
        }
        if(shouldhitdown)
        {
            PingguopaijipaoBUllet currentbullet = Instantiate(downtrubullet, firepoint.position, Quaternion.identity).GetComponent<PingguopaijipaoBUllet>();
            if (isone)
            {
                currentbullet.isone = true;
            }
            if (istwo)
            {
                currentbullet.istwo = true;
            }
            currentbullet.truebulletspeed = downdestination * 0.35f;
        }
        // Clearing here means the next volley needs fresh hits; a lane whose try object missed
        // stays false and fires nothing.
        shouldhitup = false;
        shouldhitmiddle = false;
        shouldhitdown = false;
        updestination = 0.0f;
        middledestination = 0.0f;
        downdestination = 0.0f;
    }

    public void Fire()
    {
        fire.Play();
    }

    public void Createyanwu()
    {
        Instantiate(yanwu, firepoint.position, Quaternion.identity);
    }
}
