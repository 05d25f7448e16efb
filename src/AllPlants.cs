/*
 * Base behaviour for placed plants and plant-like objects. Start works out the draw order from
 * height and freezes anything placed beyond x = 30. It also ensures a gravity-free Rigidbody2D and
 * picks the material whose _Alpha the Update fade writes. Update clamps HP to maxHP and destroys
 * the object when HP falls into a death range, unless haswangyu is set. Trigger contacts with the
 * zombieyabian and zombies layers spend dicitimes: they either drain a car's HPzom or, once
 * dicitimes goes negative, run Beingyabian. Shovel overrides Start and Update and calls both base
 * versions.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using static UnityEngine.GraphicsBuffer;

public class AllPlants : MonoBehaviour
{
    //Something values you need to auto Change in other code
    public int suncost; // 单位
    public int dicitimes; //识别到自己时免疫爆炸的次数
    public bool issun; //判断是不是向日葵
    public float HP;
    public float CDtime;
    public float maxHP;
    public bool istwo; //是不是特殊植物
    public bool isone;
    public bool isyumi; //是不是三叶草
    public bool thereisazombie; //僵尸在不在
    public bool sbisbitting;
    public Vector2 halfsize;
    public float wide;
    public float length;

    //Something values you need to set in every code
    protected SpriteRenderer spriteRenderer;
    public float orderinlayer;
    public bool checkhitzonbie; //避免每次都要执行减帧的代码
    public bool isbeingyabian;
    public bool specialdie;
    public bool haswangyu;
    protected Animator anim;
    public float pianyi;


    private Rigidbody2D Rb;

    protected virtual void Start()
    {
        // maxHP is copied from whatever HP holds before Start, so a subclass that changes HP
        // afterwards must set maxHP too, as Shovel does.
        maxHP = HP;
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        allcoll = GetComponent<BoxCollider2D>();
        // Lower objects draw in front: y = 2 gives orderinlayer 250 plus an integer from -10 to 9,
        // so sortingOrder lands between -259 and -240; the random term keeps overlapping plants
        // from tying.
        orderinlayer = 100 * transform.position.y + 50 + Random.Range(-10, 10);
        spriteRenderer.sortingOrder = -1 * (int)(orderinlayer);
        halfsize = new Vector2(length, wide);

        // The pianyi shift is applied after the sorting order was computed from the unshifted y.
        transform.position = new Vector3(transform.position.x, transform.position.y - pianyi,
            transform.position.z);
        // Objects beyond x = 30 get canattack false, which makes Update disable their Animator;
        // Update also keeps forcing it off there.
        if (transform.position.x > 30)
        {
            canattack = false;
        }
        else
        {
            canattack = true;
        }

        if (!canattack && anim.speed != 0)
        {
            anim.speed = 0;
        }
        else if (anim.speed == 0)
        {
            anim.speed = 1;
        }

        anim.speed = Random.Range(0.95f, 1.05f);
        Rb = GetComponent<Rigidbody2D>();

        // Gravity is zeroed whether the Rigidbody2D came with the object or is added here, so
        // plants never fall.
        if (Rb == null)
        {
            Rb = gameObject.AddComponent<Rigidbody2D>();
            Rb.gravityScale = 0;
        }
        else
        {
            Rb.gravityScale = 0;
        }

        // The fade in Update writes to the material picked here: the object's own sprite, or
        // imagespr when hasimage is set. With hasimage set and imagespr null, material keeps its
        // Inspector value.
        if (!hasimage)
        {
            material = spriteRenderer.GetComponent<SpriteRenderer>().material;
        }

        if (hasimage)
        {
            if (imagespr != null)
            {
                material = imagespr.GetComponent<SpriteRenderer>().material;
                imagespr.sortingOrder = spriteRenderer.sortingOrder;
            }
        }
    }

    public int mode;
    public float alpha;
    public bool hasimage;
    public Material material;
    public SpriteRenderer imagespr;

    protected virtual void Update()
    {
        if (alpha > 0)
        {
            // alpha drops by 2 per second, so a flash started at 1 fades out in half a second;
            // once alpha is no longer positive nothing more is written.
            alpha -= 2 * Time.deltaTime;
            material.SetFloat("_Alpha", alpha);
        }

        if (!canattack)
        {
            anim.enabled = false;
        }
        else
        {
            anim.enabled = true;
        }

        if (transform.position.x > 30)
        {
            canattack = false;
        }

        if (HP > maxHP)
        {
            HP = maxHP;
        }

        // HP in (-500, 0] is a normal death with the eaten sound, and HP below -1000 removes the
        // object silently. Values from -1000 to -500 are not acted on here, and haswangyu
        // suppresses both.
        if (HP <= 0 && HP > -500 && !haswangyu)
        {
            SoundYinxiao.InstanceYinxiao.EatenAudio();
            Destroy(gameObject);
        }

        if (HP < -1000 && !haswangyu)
        {
            Destroy(gameObject);
        }
    }

    public bool canattack = true;

    protected void OnTriggerEnter2D(Collider2D other)
    {
        // 检查触发器是否是我们想要检测的触发器
        if (other.gameObject.layer == LayerMask.NameToLayer("zombieyabian"))
        {
            // Each zombieyabian contact spends one dicitimes: with dicitimes 1, the first contact
            // leaves 0 and is survived, and the second makes it -1 and calls Beingyabian.
            dicitimes--;
            if (dicitimes < 0)
            {
                Beingyabian();
            }
        }

        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            sbisbitting = true;

            // 检查触发器进入的游戏对象是否是"car"
            if (other.gameObject.tag == "car" && dicitimes > 0)
            {
                AllZombies onecar = other.gameObject.GetComponent<AllZombies>();
                onecar.diekind = 0; //all in 0
                onecar.HPzom = onecar.HPzom - 10000;
                dicitimes--;
                SoundYinxiao.InstanceYinxiao.BallonboomAudio();
            }
        }
    }

    public void Die()
    {
        // Destroys only when HP is already at or below zero, without the sound or haswangyu check
        // done in Update.
        if (HP <= 0)
        {
            Destroy(gameObject);
        }
    }

    public void simpledestroy()
    {
        Destroy(gameObject);
    }

    private BoxCollider2D allcoll;

    public void Beingyabian()
    {
        // The isbeingyabian guard makes this run once. HP 1 keeps Update's death checks from
        // firing, and disabling the collider stops further trigger contacts. The object then shows
        // squashed to 40% height and 0.4 lower until simpledestroy runs after 3 seconds.
        if (!isbeingyabian)
        {
            anim.speed = 0;
            HP = 1;
            if (allcoll != null)
            {
                allcoll.enabled = false;
            }

            isbeingyabian = true;
            specialdie = true;
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.4f, 0);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * 0.4f, 1);
            Invoke("simpledestroy", 3f);
        }
    }
}
