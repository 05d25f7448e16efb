/*
 * A one-shot freeze hit that lives 0.1 seconds. The first zombie-layer collider it touches is
 * frozen for freezeseconds and loses damage health. thiszombie stays set afterward, so any later
 * contact before destruction does nothing. If the zombie can be frozen, its alpha is set to 1.39,
 * and then the hit destroys itself.
 */
using UnityEngine;


public class BingdongshengcaiSingle : MonoBehaviour
{
    public float damage = 100;
    public float freezeseconds = 5;
    public GameObject thiszombie;
    public AllZombies thiszombiescp;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Disappear", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void  Disappear()
    {
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("zombies") && thiszombie==null)
        {
            thiszombie = collision.gameObject;
            thiszombiescp = thiszombie.GetComponent<AllZombies>();
            thiszombiescp.HitFreezeBullet(freezeseconds);
            thiszombiescp.HPzom -= damage;
            if (thiszombiescp.canbefreezed)
            {
                thiszombiescp.alpha = 1.39f;
            }
            Destroy(gameObject);
        }
    }
}
