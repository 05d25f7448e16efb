/*
 * Bullet that flies right and disappears after lastingtime, with luck rolls at start. Createwave,
 * Enablecoll and Disablecoll are called from outside to spawn its wave and switch its collider.
 * With istwo, every Enablecoll call also spawns aoedamage at wavepoint.
 */
using UnityEngine;

public class Mianxiaoxuexueren : trueBullet//所有效果的lucky
{
    private Rigidbody2D rb;
    public GameObject wave;
    public GameObject aoedamage;
    public Transform wavepoint;
    public bool isone;
    public bool istwo;
    public bool issuper;
    public float oneposs;
    public float superposs;
    private BoxCollider2D coll;
    public AudioSource za;

 	protected override void Start() {
        rb=GetComponent<Rigidbody2D>();
        coll=GetComponent<BoxCollider2D>();
        if(isone){
            if(Random.Range(0f,1f)<oneposs){
                truefreezebullet=true;
                damage+=50;
            }
        }
        // Both rolls depend on isone and are independent, so a shot can gain freeze with +50
        // damage and also turn super.
        if(isone){
            if(Random.Range(0f,1f)<superposs){
                issuper=true;
            }
        }
        rb.velocity=new Vector2(truebulletspeed,0);
        Invoke("disappear",lastingtime);
    }
    private void Update() {

    }
    public void Createwave(){
        Instantiate(wave,wavepoint.position,Quaternion.identity);
    }
    public void Disablecoll(){
        coll.enabled=false;
    }
    public void Enablecoll(){
        coll.enabled=true;
        if(istwo){
            Instantiate(aoedamage,wavepoint.position,Quaternion.identity);
        }
    }
    private void OnTriggerEnter2D(Collider2D other) {
        base.OnTriggerEnter2D(other);
        // After the base hit handling, a super shot sets diekind to 0 on small or middle zombies,
        // calls Beingyabian on them and plays za.
        if(issuper){
            if(other.gameObject.layer==LayerMask.NameToLayer("zombies")){
                if(other.gameObject.tag=="small"||other.gameObject.tag=="middle"){
                    AllZombies zom=other.gameObject.GetComponent<AllZombies>();
                    zom.diekind=0;
                    zom.Beingyabian();
                    za.Play();
                }
            }
        }
    }
}
