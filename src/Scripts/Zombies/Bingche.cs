/*
 * Drives an ice vehicle zombie built on AllZombies. Start either sets it rolling at 0.43 with an
 * ice patch spawned every 0.5 seconds, or parks it at speed 0 when the animator's idle flag is
 * set. Update slows the roll, spins the wheels, swaps the body sprite by HP band and, at zero HP,
 * blows it up through delaydie.
 */
using UnityEngine;

public class Bingche : AllZombies
{
    public GameObject wheelone;
    public GameObject wheeltwo;
    public GameObject damage;
    public GameObject boom;
    public Sprite one;
    public Sprite two;
    public Sprite three;
    private SpriteRenderer wheonespr;
    private SpriteRenderer whetwospr;
    public Transform icepoint;
    public GameObject Ice;
    public bool isgoingon;
    public float wheelrotationSpeed;
    public float acceleration=0.016f;
    protected override void Start()
    {
        base.Start();
        origionspeed=0.43f;
        wheonespr=wheelone.gameObject.GetComponent<SpriteRenderer>();
        whetwospr=wheeltwo.gameObject.GetComponent<SpriteRenderer>();
        wheonespr.sortingOrder=-(int)orderinlayer+2;
        whetwospr.sortingOrder=-(int)orderinlayer+2;
        if(!anim.GetBool("idle"))
        {
            origionspeed=0.43f;
        isgoingon=true;
        InvokeRepeating("CreateIce",0f,0.5f);
        sprite.sprite=one;
        SoundYinxiao.InstanceYinxiao.BingchecomeAudio();
        }
        else
        {
            origionspeed=0;
        }
        HPzom=maxHP;
    }
    protected override void Update()
    {
        base.Update();
        // The IsInvoking guard keeps a single pending call, so below 900 HP the zombie loses 1000
        // HP once every ten seconds rather than once per frame.
        if(HPzom<900&&!IsInvoking("AutioDisappear"))
        {
            Invoke("AutioDisappear",10f);
        }
        if(isgoingon)
        {
            damage.transform.position=transform.position;
            float thisspinspeed = wheelrotationSpeed * Time.deltaTime;
            wheelone.transform.Rotate(0, 0, thisspinspeed);
            wheeltwo.transform.Rotate(0, 0, thisspinspeed);

            // Speed falls by acceleration per second down to a floor of 0.16125; with the
            // defaults, 0.43 reaches the floor after about (0.43 - 0.16125) / 0.016 ≈ 16.8
            // seconds.
            if(origionspeed>16.125f/100)
            {
                origionspeed-=acceleration*Time.deltaTime;
                rb.velocity = new Vector2(-origionspeed,0); 
            }
            if(origionspeed<=16.125f/100)
            {
                origionspeed=16.125f/100;
                rb.velocity = new Vector2(-(16.125f/100),0);
            }
            
        }
        if(HPzom<1800&&HPzom>=900)
        {
            sprite.sprite=two;
        }
        if(HPzom<900)
        {
            sprite.sprite=three;
        }
        if(HPzom<=0)
        {
            damage.SetActive(false);
            // Between -5000 and -15000 the blast waits two seconds; outside that band it fires at
            // once, but only for diekind 0.
            if(HPzom<-5000&&HPzom>-15000)
            {
                //在HP为免5000-免15000中爆炸
                Invoke("delaydie",2.0f);
            }
            else
            {
                if(diekind==0)
                {
                    delaydie();
                }
            }
        }
    }



    private void OnTriggerEnter2D(Collider2D other) {
        base.OnTriggerEnter2D(other); 
        //如果碰到的是子弹
        if(other.gameObject.layer==LayerMask.NameToLayer("PlantBullet"))
        {
            trueBullet thisbullet=other.gameObject.GetComponent<trueBullet>();
            if(!thisbullet.unfreezebullet&&!thisbullet.cangothroughzom)
            {
                SoundYinxiao.InstanceYinxiao.HittietongAudio();
            }
        }
    }
    public void CreateIce()
    {
        Instantiate(Ice,icepoint.position,Quaternion.identity);
    }
    public void delaydie()
    {
        Instantiate(boom,rotationCenter.transform.position,Quaternion.identity);
        SoundYinxiao.InstanceYinxiao.BingcheboomAudio();
        Disappear();
    }
    //砸掉冰车1000HP
    public void AutioDisappear()
    {
        HPzom-=1000;
    }
}
