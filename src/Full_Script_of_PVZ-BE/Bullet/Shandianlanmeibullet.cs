/*
 * A lightning orb that homes on a zombie and strikes it repeatedly. MovetoDestination names the
 * target. After a 1 second hold, Update moves the orb toward the target, offset by the zombie's
 * shandianlanmeipianyi. Once within 0.1 on both axes, it starts the attack animation and a
 * Damagezombie loop that reschedules itself. The orb ends with a disappear or biglightning
 * animation when its strikes run out or the target dies, is gone or rises above y 20.
 */
using UnityEngine;

public class Shandianlanmeibullet : trueBullet
{
    public Vector2 des;
    public GameObject desgameobj;
    public AllZombies thiszombie;
    public bool startmove;
    public bool finishmove;
    public bool abovezom;
    public bool finishattack;
    public bool isone;
    public bool istwo;
    public bool activehit;
    public bool canmove;
    public int attacktimes;
    public GameObject Lightning;
    public GameObject biglightning;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        anim = GetComponent<Animator>();
        Invoke("Canmove",1);
        if (isone)
        {
            damage = 300;
            attacktimes = 6;
        }
        else
        {
            damage = 200;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (startmove&&desgameobj!=null && canmove)
        {
            if(thiszombie != null )
            {
                des = new Vector2(desgameobj.transform.position.x + thiszombie.shandianlanmeipianyi, desgameobj.transform.position.y);
            }
            else
            {
                des = new Vector2(desgameobj.transform.position.x,desgameobj.transform.position.y);
            }
            transform.position = Vector2.MoveTowards(transform.position, des, truebulletspeed * Time.deltaTime);
        }
        if (transform.position.x - des.x > -0.1f && transform.position.x - des.x < 0.1f
            && transform.position.y - des.y > -0.1f && transform.position.y - des.y < 0.1f&&desgameobj!=null)
        {
            abovezom = true;
            truebulletspeed = 2;
            anim.SetBool("attack", true);
        }
        // MovetoDestination must run before the first Update, because a null thiszombie sends the
        // orb straight into this ending branch.
        if (finishattack || thiszombie == null || thiszombie.HPzom <= 0 || thiszombie.transform.position.y>20f)
        {
            if (istwo&&attacktimes>1)
            {
                anim.SetBool("biglightning", true);
            }
            else
            {
                anim.SetBool("disappear", true);
            }
            startmove = false;
            truebulletspeed = 0;
        }
        // activehit lets only the first arrival start the strike loop; later strikes come from
        // Damagezombie's own Invoke.
        if (abovezom&&thiszombie!=null&&!activehit)
        {
            activehit = true;
            Damagezombie();
        }
    }
    public void MovetoDestination(GameObject desgameobject)
    {
        startmove = true;
        desgameobj = desgameobject;
        thiszombie = desgameobj.GetComponent<AllZombies>();
        des = new Vector2(desgameobject.transform.position.x + thiszombie.shandianlanmeipianyi, desgameobject.transform.position.y);
        
    }
    public void Damagezombie()
    {
        if (attacktimes>0&&thiszombie!=null)
        {
           if(isone)
            {
                thiszombie.HitXuanyunBullet();
            }
            if (istwo && attacktimes > 1&&thiszombie!=null)
            {
                if (thiszombie.HPzom <= 0)
                {
                    anim.SetBool("biglightning", true);
                    truebulletspeed = 0;
                }
            }
            // The next call is scheduled before the count drops, so the call that uses the last
            // strike still schedules one more. That extra call lands in the else branch and plays
            // disappear. With isone this gives six strikes of 300, 1.1 seconds apart, and then the
            // ending.
            Invoke("Damagezombie", 1.1f);
            attacktimes--;
            if (thiszombie!=null&&thiszombie.HPzom > 0)
            {
                Instantiate(Lightning, transform.position, Quaternion.identity);
                // Strikes land only while the zombie still has health, so a dead target uses up
                // the remaining count without taking damage.
                thiszombie.Hitbullet(false);
                thiszombie.diekind = 2;
                thiszombie.HPzom -= damage;
            }
        }
        else
        {
            anim.SetBool("disappear", true);
            truebulletspeed = 0;
        }
        
    }
    public void Canmove()
    {
        canmove = true;
    }
    public void CreateBigLightning()
    {
        Instantiate(biglightning, transform.position, Quaternion.identity);
    }
}
