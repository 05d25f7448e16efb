/*
 * Holds separate HP for this object. A PlantBullet entering the trigger subtracts its damage, is
 * destroyed unless it has cangothroughzom, and plays HittietongAudio unless it is an unfreeze or
 * pass-through bullet or notsound is set. Update shows broke1 between two-thirds and one-third HP
 * and broke2 at one-third or below.
 */
using UnityEngine;
using UnityEngine.UI;
public class Door:MonoBehaviour
{
    public float HP;
    public float maxHP;
    public bool notsound;
    public SpriteRenderer mensprite;
    public Sprite broke1;
    public Sprite broke2;
    private void Start()
    {
        mensprite=GetComponent<SpriteRenderer>();
        HP = maxHP;
    }
    private void Update()
    {
        // With maxHP 900, broke1 covers 600 down to just above 300, and broke2 covers 300 and
        // below.
        if(HP<=maxHP/3*2 && HP>maxHP/3)
        {
            mensprite.sprite = broke1;
        }
        if(HP<=maxHP / 3 )
        {
            mensprite.sprite = broke2;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("PlantBullet"))
        {
            trueBullet bulletscp = other.gameObject.GetComponent<trueBullet>();
            HP -= bulletscp.damage;
            if(!bulletscp.cangothroughzom)
            {
                Destroy(other.gameObject);
            }
            if (!bulletscp.unfreezebullet && !bulletscp.cangothroughzom && !notsound)
            {
                SoundYinxiao.InstanceYinxiao.HittietongAudio();
            }
        }
    }
}
