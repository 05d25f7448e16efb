/*
 * Explosion that damages an area, spreads flames and clears blocks. Start schedules three timed
 * steps. At 0.3 s the area collider turns on, plus shizizhan with isone and a Hanbing object with
 * istwo; at 1 s the colliders turn off; at 2 s disappear runs. CreateEach starts the flame spread
 * at once and re-invokes itself. Objects on the Blocks layer that enter the trigger are destroyed.
 */
using UnityEngine;

public class huobaolajiaoboom : trueBullet//用于爆炸的区域伤害，火焰伤害和生成火焰
{
    public GameObject danhuo;
    public GameObject Hanbing;
    public float each=0.75f;
    private BoxCollider2D coll;//该区域的collider，默认无
    public BoxCollider2D shizizhan;
    public float postitive;
    public float negative;
    public float vertical;
    public float numbers;
    public bool isone;
    public bool istwo;
    public AudioSource Sound;//该效果音频，默认无
 	protected override void Start() {
        coll=GetComponent<BoxCollider2D>();
        Invoke("Delayenabledamage",0.3f);
        Invoke("Delaydisenabledamage",1f);
        Invoke("disappear",2f);
        CreateEach();
        Sound.Play();
    }
    public void Delayenabledamage(){
        coll.enabled=true;
        if(isone){
            shizizhan.enabled=true;
        }
        if(istwo){
            Instantiate(Hanbing,transform.position,Quaternion.identity);
        }
    }
    public void Delaydisenabledamage(){
        coll.enabled=false;
        if(isone){
            shizizhan.enabled=false;
        }
    }
    public void CreateEach(){
        // numbers rises before each spawn, so with each=0.75 the first pair lands at x±0.75 and
        // the thirtieth at x±22.5, all 0.5 below centre, one pair every 0.05 s.
        if(numbers<30){
            numbers++;
            Instantiate(danhuo,new Vector2(transform.position.x+each*numbers,transform.position.y-0.5f),Quaternion.identity);
            Instantiate(danhuo,new Vector2(transform.position.x-each*numbers,transform.position.y-0.5f),Quaternion.identity);
            Invoke("CreateEach",0.05f);
        }
        // The vertical arm rides the same chained calls and adds pairs only for numbers 1 through
        // 9.
        if(isone&&numbers<10){
            Instantiate(danhuo,new Vector2(transform.position.x,transform.position.y-0.5f+numbers*vertical),Quaternion.identity);
            Instantiate(danhuo,new Vector2(transform.position.x,transform.position.y-0.5f-numbers*vertical),Quaternion.identity);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.layer==LayerMask.NameToLayer("Blocks")){
            Destroy(other.gameObject);
        }
	}
}
