/*
 * Lobbed fruit shell that arcs, lands and bursts. SetDestination turns the horizontal distance
 * into a starting vertical speed, which Start applies with the collider off. Update enables the
 * collider once the shell drops 0.3 below its launch height and sets hitzombie at a drop of 1. On
 * a hit it stops, plays the hit animation and spawns aoedamage with a sound once, guarded by
 * useonce, while FixedUpdate keeps it spinning.
 */
using UnityEngine;

public class 冰瓜 : trueBullet//水果炮弹
{
    public float rotationSpeed=-270f;
    public Vector3 startpoint;
    public Vector3 currentPosition;
    private Rigidbody2D rb;
    private BoxCollider2D coll;
    public float times;
    private bool once;
    public float x;
    public float yspeed;
    public float t;
    public bool useonce;
    public GameObject aoedamage;
    protected override void Start() {
        startpoint=transform.position;
        rb=GetComponent<Rigidbody2D>();
        coll=GetComponent<BoxCollider2D>();
        coll.enabled=false;
        rb.velocity=new Vector2(truebulletspeed,yspeed);
        freezebullet=true;
    }

    // Update is called once per frame
    void Update()
    {
        currentPosition=transform.position;
        if(currentPosition.y<startpoint.y-0.3f){
            coll.enabled=true;
        }
        if(currentPosition.y<startpoint.y-1f){
            hitzombie=true;
        }
        if(hitzombie){
            anim.SetBool("hit",true);;
            rb.velocity=new Vector2(0,0);
            if(!useonce){
                Instantiate(aoedamage,transform.position,Quaternion.identity);
                SoundYinxiao.InstanceYinxiao.WaterMelonHit1Audio();
                useonce=true;
            }
        }
    }
    void FixedUpdate() {
        if(hitzombie&&!once){
            rotationSpeed=-rotationSpeed/2;
            once=true;
        }
        float rotation=rotationSpeed*Time.fixedDeltaTime;
        transform.Rotate(0f,0f,rotation);
    }
    /// <summary>
    /// Worked: distance 4, speed 4, times 3 give t=1 and yspeed 3, then 4.5 in the 2 to 5 band; the
    /// checks are not chained with else, so distances under 1 end at -3.
    /// </summary>
    public void SetDestination(Vector3 destination,Vector3 firepoint){//根据目标点确定速度
        x=destination.x-firepoint.x;
        t=x/truebulletspeed;
        yspeed=t*times;
        if(x>5f){
            yspeed*=2f;
        }if(x<5f&&x>2f){
            yspeed*=1.5f;
        }if(x<2f){
            yspeed=-1f;
        }if(x<1f){
            yspeed=-3f;
        }
    }
}
