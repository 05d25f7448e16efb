/*
 * Pooled damage flash whose Start is overridden as empty, skipping the base setup. Each activation
 * rolls a stun with chance oneposs; non-special instances return to pool after 0.1 s, special ones
 * wait for an outside Returnpool call.
 */
using UnityEngine;
using UnityEngine.Pool;

public class Gangdicidamage : trueBullet
{
    public ObjectPool<GameObject> pool;
    public bool isspecial;
    public float oneposs;
    public float thisposs;
    protected override void Start() {}
    private void OnEnable() {
        canxuanyun=false;
        if(!isspecial){
            Invoke("Returnpool",0.1f);
        }
        thisposs=Random.Range(0f,1f);
        if(thisposs<oneposs){
            canxuanyun=true;
        }else{
            canxuanyun=false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    //当该子弹火光效果消失后归还该子弹
    public void Returnpool(){
        pool.Release(gameObject);
    }
}
