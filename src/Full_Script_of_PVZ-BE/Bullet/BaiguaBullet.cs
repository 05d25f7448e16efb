/*
 * A short-lived projectile that rolls two optional bonuses when it spawns and removes itself after
 * 0.1 seconds. A successful isone roll sets cantuoluo, which makes zombie hits pull health above
 * maxHP back below it. A successful istwo roll retags the bullet as "Superjitui".
 */
using UnityEngine;

public class BaiguaBullet : trueBullet
{
    public bool isone;
    public bool istwo;
    public bool cantuoluo;
    public float oneposs;
    public float twoposs;
    // Start is called before the first frame update
   
    protected override void Start()
    {
        base.Start();

        

        if (isone)
        {
            // Random.Range(0f, 1f) < oneposs succeeds with roughly oneposs probability, e.g. 0.25
            // succeeds about one time in four.
            if (Random.Range(0f,1f) < oneposs)
            {
                cantuoluo = true;
            }
        }
        if (istwo)
        {
            if (Random.Range(0f, 1f) < twoposs)
            {

                gameObject.tag = "Superjitui";
            }
        }
        Invoke("disappear", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    protected void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        if (cantuoluo && other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            AllZombies zom = other.GetComponent<AllZombies>();
            // Only health above maxHP is cut: with maxHP 270 and HPzom 400 the zombie drops to
            // 250, and at or below maxHP nothing changes.
            if (zom.HPzom > zom.maxHP)
            {
                zom.HPzom = zom.maxHP -20;
            }
        }
    }
}
