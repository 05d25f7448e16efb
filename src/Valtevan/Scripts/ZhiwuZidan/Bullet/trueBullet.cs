/*
 * The base bullet. Start caches the Animator and, unless haspool is set, schedules disappear after
 * lastingtime. A zombies-layer trigger contact sets hitzombie, which subclasses check in Update.
 */
using UnityEngine;

public class trueBullet : MonoBehaviour
{
    // Start is called before the first frame update
    public float truebulletspeed;
    public Animator anim;
    public float damage, lastingtime=5, freezeseconds=5;
    public LayerMask Zombieslayer;
    public bool hitzombie;
    public bool cangothroughzom;
    public bool freezebullet, truefreezebullet,canjitui,canxuanyun,canbutter,unfreezebullet, shandianbullet, superjitui, superxuanyun,superbingdong;
    public bool haspool;
    /// <summary>
    /// Subclasses that override Start without calling this get neither the Animator nor the
    /// lifetime timer.
    /// </summary>
    protected virtual void Start()
    {
        anim = GetComponent<Animator>();
        if (haspool!=true)
        {
            Invoke("disappear", lastingtime);
        }

    }
 
    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // 检查碰撞的对象是否在指定的层中
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            // hitzombie is never cleared in this class, so once set it stays true.
            hitzombie = true;
        }
    }
    public void disappear()
    {
        Destroy(gameObject);
    }
}
