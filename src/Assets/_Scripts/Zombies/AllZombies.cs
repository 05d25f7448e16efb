/*
 * Runs the per-frame behaviour of a Unity enemy that walks left along lanes. Start caches
 * components, randomises draw order, speed and hit radius, and adds the zombie to the
 * ZombieeatPool scene count. Update then runs the status ticks, plant and push detection, the
 * choice of animation speed and velocity, and lane changes, followed by knockback, launch, tint
 * fading and the death check. Status effects use integer counters: each hit raises one and a
 * delayed Invoke lowers it, so overlapping hits keep an effect on until the last timer expires.
 * OnTriggerEnter2D applies bullet damage and effects and sets diekind, which decides whether death
 * plays the die animation or removes the object at once and spawns a replacement prefab.
 */
using UnityEngine;

public class AllZombies : MonoBehaviour
{
    public SpriteRenderer sprite;
    public Animator anim;
    public BoxCollider2D coll;
    public Rigidbody2D rb;
    public Transform eatpoint;

    public float Eatdamage;
    public bool Eatnotsound;
    /// <summary>
    /// Start overwrites this with a value from 0.3 to 0.35; a value of 0 or less turns off plant
    /// detection in Ckeckthereisplantsandbeingpushandbeingpush.
    /// </summary>
    public float radious = 0.5f;

    public bool thereisplants;
    public bool isidling = true;
    public float speed;
    /// <summary>
    /// Walking speed when not slowed; Checkanimspeed copies it or slowspeed into speed every frame,
    /// so writing speed directly has no lasting effect.
    /// </summary>
    public float origionspeed;
    public float slowspeed;
    public float randspeed;
    public float Pushspeed = 5f;
    public bool isxuanyun;
    public bool canbexuanyun;
    public bool isbeingpush;
    public bool canbepush;
    public bool isbeingbutter;
    public bool canbebutter;
    public bool isbeingsuperxuanyun;
    public bool isbeingsuperfreeze;
    public bool isbeingjitui;
    public bool canbejitui;
    /// <summary>
    /// Height at which the knockback arc started; once the body falls below it, the arc ends and
    /// the body snaps back to this height.
    /// </summary>
    public float starty;
    public float jituix;
    public float jituiy;
    public float rotationSpeed = 540f;
    public Vector3 rotationAxis = Vector3.forward;
    public bool isbeingintheair;
    public bool isblowed;
    /// <summary>
    /// Ensures the launch setup (collider off, scheduled Disappear) runs once, even though
    /// isbeingintheair stays true every frame.
    /// </summary>
    private bool invokeblowonce;
    public Transform rotationCenter;

    public LayerMask Bulletlayer;
    public LayerMask Plantslayer;
    public LayerMask Pushlayer;

    public float HPzom;
    public float maxHP;
    /// <summary>
    /// The counters below count active effect hits: a Hit method raises each one and schedules a
    /// matching Displus call that lowers it, so an effect stays on while its counter is above 0.
    /// </summary>
    public int Slowtimes;
    public int Freezetimes;
    public int Xuanyuntimes;
    public int Buttertimes;
    public int Superxuanyuntimes;
    public int Superfreezetimes;

    public bool canbefreezed;
    public bool isfreezed;
    public bool isslowed;
    public bool isbeingyabian;

    public bool isChangingline;
    public bool canchangeline;
    /// <summary>
    /// 3 means no lane change is pending, 0 picks a direction at random, 1 moves the body with
    /// gravityScale -1 and 2 with gravityScale 1, each for 1.29 units.
    /// </summary>
    public int changelinemode = 3;
    /// <summary>
    /// Copy of the inspector value of canbejitui, so the value can be restored after a lane change
    /// turns knockback off.
    /// </summary>
    public bool origionalcanbejitui;
    /// <summary>
    /// Height at the start of the current lane change; the move stops 1.29 units away from it.
    /// </summary>
    private float changestarty;

    protected GameObject lastground;
    protected GameObject maxupline;
    protected GameObject maxdownline;

    public GameObject freezeprefab;
    public int kind;
    public int diekind;//0默认，1慧金，2闪电慧金
    public GameObject HuiJinPrefab;
    public GameObject ShandianhuijinPrefab;

    public float orderinlayer;
    public bool iscar;
    public bool isjiangwang;

    public float animspeednormol = 1f;
    public float animspeedslowed = 0.5f;

    public float huijinx = -0.15f;
    public float huijiny = -0.17f;

    public SpriteRenderer[] Allspr;
    /// <summary>
    /// One material per entry in Allspr, used to push the _Alpha tint value to every part of the
    /// body.
    /// </summary>
    protected Material[] maters;
    public float fadeduration = 3f;
    /// <summary>
    /// Tint value set by Hitbullet and advanced in Update: 0.5 starts a flash that fades to 0, and
    /// 1.1 starts a rise to 1.4 that holds while slowed or frozen, until SlowandFreezd clears it.
    /// </summary>
    public float alpha;
    /// <summary>
    /// Random offset from 0 to 49 subtracted from 100*y, so zombies in the same lane get different
    /// draw orders; Changelineandchangelayer reuses it to stay consistent.
    /// </summary>
    private int orderinlayerrandom;
    private int beforeorder;
    private int noworder;

    public float shandianlanmeipianyi = 0;

    public GameObject ZombieeatPool;
    public ZombieeatPool poolscp;

    protected virtual void Start()
    {
        anim = GetComponent<Animator>();
        coll = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();

        // Start needs scene objects named "ZombieeatPool", "lastground", "upmax" and "downmax"; if
        // one is missing, GameObject.Find returns null and a later member access throws.
        ZombieeatPool = GameObject.Find("ZombieeatPool");
        poolscp = ZombieeatPool.GetComponent<ZombieeatPool>();

        lastground = GameObject.Find("lastground");

        isidling = true;
        // Zombies spawned after the game has started skip the idle pose and are counted in
        // ZombieNumbersInScene, which Disappear decrements.
        if (poolscp.GameStart)
        {
            anim.SetBool("idle", false);
            poolscp.ZombieNumbersInScene++;
            isidling = false;
        }

        orderinlayerrandom = Random.Range(0, 50);
        // Lower positions get a larger sorting order and are drawn in front: for example y = 2
        // with an offset of 10 gives orderinlayer 190 and a sortingOrder of -190.
        orderinlayer = 100 * transform.position.y - orderinlayerrandom;

        beforeorder = (int)orderinlayer;
        sprite.sortingOrder = -(int)orderinlayer;
        radious = Random.Range(0.3f, 0.35f);

        animspeednormol += (Random.Range(-0.05f, 0.05f));

        anim.speed = animspeednormol;

        randspeed = Random.Range(-0.03f, 0.03f);

        // The same random offset applies to both speeds, at half size on the slowed one; for
        // example an offset of 0.02 adds 0.02 to origionspeed and 0.01 to slowspeed.
        origionspeed += randspeed;
        slowspeed += randspeed / 2;

        origionalcanbejitui = canbejitui;

        maxupline = GameObject.Find("upmax");
        maxdownline = GameObject.Find("downmax");

        maters = new Material[Allspr.Length];
        for (int i = 0; i < Allspr.Length; i++)
        {
            // Reading .material gives this renderer its own material instance, so setting _Alpha
            // tints only this zombie.
            maters[i] = Allspr[i].GetComponent<SpriteRenderer>().material;
        }

    }

    protected virtual void Update()
    {
        // Status flags are refreshed first so that Checkanimspeed sees this frame's effects when
        // it picks animation speed and velocity.
        SlowandFreezd();
        Xuanyun();
        Ckeckthereisplantsandbeingpushandbeingpush();
        Checkanimspeed();
        Changeline();

        // Starts a knockback arc: gravity takes over, and the 0.01 upward nudge keeps the landing
        // check below from firing on the same frame, since the body would otherwise still sit at
        // starty.
        if (isbeingjitui && rb.gravityScale == 0)
        {
            rb.gravityScale = 1;
            starty = transform.position.y;
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.01f, transform.position.z);
            rb.velocity = new Vector2(jituix, jituiy);
            anim.speed = 0;
        }

        // Landing: the body has fallen back past its start height, so it is snapped to starty and
        // gravity and vertical velocity are cleared.
        if (isbeingjitui && rb.gravityScale != 0 && transform.position.y < starty)
        {
            transform.position = new Vector3(transform.position.x, starty, transform.position.z);
            isbeingjitui = false;
            rb.gravityScale = 0;
            rb.velocity = new Vector2(rb.velocity.x, 0);
        }

        // Wind during a knockback turns it into a launch: the body drifts right at a fixed
        // velocity, spins around rotationCenter and is removed after 5 seconds.
        if (isbeingjitui && isblowed)
        {
            isbeingintheair = true;
        }
            if (isbeingintheair)
        {
            anim.speed = 0;
            rb.gravityScale = 0;
            rb.velocity = new Vector2(7f, 0.8f);
            transform.RotateAround(rotationCenter.position, Vector3.forward, rotationSpeed * Time.deltaTime);
            if (!invokeblowonce)
            {
                coll.enabled = false;
                invokeblowonce = true;
                Invoke("Disappear", 5);
            }
        }

        // A flash at 0.5 or lower fades toward 0; at fadeduration 3 that takes about a sixth of a
        // second.
        if (alpha > 0 && alpha <= .6)
        {
            alpha -= Time.deltaTime * fadeduration;
        }

        // A tint started at 1.1 climbs until it passes 1.4, then stays there until SlowandFreezd
        // resets it.
        if (alpha > 1 && alpha < 1.4)
        {
            alpha += Time.deltaTime * fadeduration;
        }

        if (alpha > 2 && alpha < 3)
        {
            alpha -= Time.deltaTime * 0.3f;
        }

        if (alpha > 2 && alpha < 2.8)
        {
            alpha = 0f;
        }

        if (alpha >= 0)
        {
            for (int i = 0; i < maters.Length; i++)
            {
                if (maters[i] != null)
                {
                    maters[i].SetFloat("_Alpha", alpha);
                }
            }
        }

        // This check runs every frame while HP is at 0 or below; with diekind 0 only the die
        // animation plays, and with diekind 1 or 2 the object is removed and a replacement prefab
        // spawned at the huijinx/huijiny offset.
        if (HPzom <= 0)
        {
            coll.enabled = false;
            anim.SetBool("die", true);
            speed = 0;
            origionspeed = 0;
            slowspeed = 0;
            if (diekind == 1)
            {
                // Destroy takes effect at the end of the frame, so the transform is still readable
                // when the prefab is placed on the next line.
                Disappear();
                Instantiate(HuiJinPrefab, new Vector2(transform.position.x+huijinx, transform.position.y+huijiny), Quaternion.identity);
            }
            if (diekind == 2)
            {
                Disappear();
                Instantiate(ShandianhuijinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
            }
        }
    }

    protected void OnTriggerEnter2D(Collider2D other)
    {
        // Damage is applied first and diekind reset to 0; the bullet's flags then set diekind, and
        // a lightning bullet overrides the value set by an unfreeze bullet when both flags are
        // set.
        if (other.gameObject.layer == LayerMask.NameToLayer("PlantBullet"))
        {
            trueBullet bullet = other.gameObject.GetComponent<trueBullet>();
            HPzom -= bullet.damage;
            diekind = 0;

            if (bullet.truefreezebullet && canbefreezed)
            {
                HitFreezeBullet(bullet.freezeseconds);
            }

            if (bullet.freezebullet && canbefreezed)
            {
                HitSlowBullet();
            }

            if(bullet.canxuanyun && canbexuanyun)
            {
                HitXuanyunBullet();
            }

            if (bullet.canjitui && canbejitui)
            {
                isbeingjitui = true;
            }

            if (bullet.canbutter)
            {
                HitButter();
            }

            if (bullet.unfreezebullet)
            {
                HitUnfreesebullet();
                diekind = 1;
            }

            if (bullet.shandianbullet)
            {
                diekind = 2;
            }

            // Passes the slow flag so the tint shows either a frozen tint or a short hit flash.
            Hitbullet(bullet.freezebullet);
        }

        // With diekind 0, the large HP loss lets Update run the normal death; with 1 or 2 the
        // zombie is removed here at once and the matching prefab spawned.
        if (other.gameObject.tag == "killsmall" && gameObject.tag == "small")
        {
            if (diekind == 0)
            {
                HPzom -= 30000;
            }
            if (diekind == 1)
            {
                Instantiate(HuiJinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
                Disappear();
            }
            if (diekind == 2)
            {
                Disappear();
                Instantiate(ShandianhuijinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
            }
        }

        // Applies to zombies tagged small, middle or car; others are not affected by this trigger.
        if (other.gameObject.tag == "killmiddle")
        {
            if (gameObject.tag == "small" || gameObject.tag == "middle" || gameObject.tag == "car")
            {
                if (diekind == 0)
                {
                    HPzom -= 30000;
                }
                if (diekind == 1)
                {
                    Instantiate(HuiJinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
                    Disappear();
                }
                if (diekind == 2) 
                {
                    Disappear();
                    Instantiate(ShandianhuijinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
                }
            }
        }

        if (other.gameObject.tag == "killall")
        {
            if (diekind == 0)
            {
                HPzom -= 10000;
            }
            if (diekind == 1)
            {
                Instantiate(HuiJinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
                Disappear();
            }
            if (diekind == 2)
            {
                Disappear();
                Instantiate(ShandianhuijinPrefab, new Vector2(transform.position.x + huijinx, transform.position.y + huijiny), Quaternion.identity);
            }
        }
        if (other.gameObject.tag == "xiaotuiche")
        {
            diekind = 0;
            HPzom -= 30000;
        }

        if (other.gameObject.tag == "Wind")
        {
            isblowed = true;
            Invoke("EndBlow",1);
        }

        // Launchable zombies are sent into the air, while those flagged isjiangwang or tagged big
        // or car take 1800 damage instead.
        if (other.gameObject.tag == "Superjitui")
        {
            if (!isjiangwang  && gameObject.tag != "big" && gameObject.tag != "car")
            {
                isbeingintheair = true;
            }
            else
            {
                HPzom -= 1800;
            }
        }
    }

    /// <summary>
    /// Turns the Slowtimes and Freezetimes counters into flags, clamps negative counts to 0, and
    /// shows or hides the freeze overlay.
    /// </summary>
    public void SlowandFreezd()
    {
        if(Slowtimes > 0 && canbefreezed)
        {
            isslowed = true;
        }

        if(Slowtimes <= 0)
        {
            Slowtimes = 0;
            if (isslowed)
            {
                isslowed = false;
            }
        }

        if(Freezetimes > 0 && canbefreezed)
        {
            isfreezed = true;
            isslowed = true;
            freezeprefab.SetActive(true);
        }

        if(Freezetimes <= 0)
        {
            Freezetimes = 0;
            if (isfreezed)
            {
                isfreezed = false;
                freezeprefab.SetActive(false);
            }           
        }

        // Clears a held tint, any value of 1 or more, once neither slow nor freeze is active.
        if (alpha >= 1 && !isfreezed && !isslowed)
        {
            alpha = 0;
        }

    }

    /// <summary>
    /// Xuanyun, butter and super-xuanyun flags follow their counters, each only when the zombie
    /// accepts that effect.
    /// </summary>
    public void Xuanyun()
    {
        if (canbexuanyun)
        {
            if (Xuanyuntimes > 0)
            {
                isxuanyun = true;
            }
            else if (isxuanyun)
            {
                isxuanyun = false;
            }
        }
        if (!isjiangwang)
        {
            if (Superxuanyuntimes > 0)
            {
                isbeingsuperxuanyun = true;

            }
            else if (isbeingsuperxuanyun)
            {
                isbeingsuperxuanyun = false;
            }
        }
        if (canbebutter)
        {
            if (Buttertimes > 0)
            {
                isbeingbutter = true;
            }
            else if (isbeingbutter)
            {
                isbeingbutter = false;
            }
        }
    }

    /// <summary>
    /// Any disabling state stops the animation; otherwise the slowed or normal speed is chosen, and
    /// the zombie walks left unless it is eating or idling.
    /// </summary>
    public void Checkanimspeed()
    {
        if(isbeingsuperfreeze || isbeingsuperxuanyun|| isbeingbutter || isbeingjitui || isbeingpush || isbeingintheair || isfreezed || isbeingyabian || isxuanyun)
        {
            anim.speed = 0;
            // Pushing moves the zombie right at Pushspeed only while it is alive and left of
            // lastground by more than 0.5 units.
            if (isbeingpush && HPzom > 0 && transform.position.x < lastground.transform.position.x - 0.5f)
            {
                rb.velocity = new Vector2(Pushspeed, 0);
            }
            else if (!isbeingintheair && !isbeingjitui)
            {
                rb.velocity = new Vector2(0, 0);
            }
        }
        else
        {
            if (isslowed)
            {
                anim.speed = animspeedslowed;
                speed = slowspeed;   
                if(thereisplants || isidling)
                {
                    rb.velocity = new Vector2(0, 0);
                }
                else
                {
                    rb.velocity = new Vector2(-speed, 0);
                }           
            }
            else
            {
                anim.speed = animspeednormol;
                speed = origionspeed;
                if (thereisplants || isidling)
                {
                    rb.velocity = new Vector2(0, 0);
                }
                else
                {
                    rb.velocity = new Vector2(-speed, 0);
                }
            }
        }
    }

    public void Ckeckthereisplantsandbeingpushandbeingpush()
    {
        // Eating is detected by a circle of radius radious at eatpoint touching the plant layer,
        // which also turns the walk animation on or off.
        if (radious > 0 && Physics2D.OverlapCircle(eatpoint.position, radious, Plantslayer))
        {
            thereisplants = true;
            anim.SetBool("walk", false);
        }
        else
        {
            thereisplants = false;
            anim.SetBool("walk", true);
        }

        // Push is checked with a fixed circle of radius 0.3 placed 0.5 units below the zombie's
        // centre.
        if (Physics2D.OverlapCircle(new Vector2(transform.position.x, transform.position.y - 0.5f), 0.3f, Pushlayer) && canbepush)
        {
            isbeingpush = true;
        }
        else
        {
            isbeingpush = false;
        }
    }

    public void CreateZombieeat()
    {
        // The hit point is 0.45 units right of eatpoint; the pool creates the damage there.
        poolscp.Createdamage(new Vector3(eatpoint.position.x+0.45f,eatpoint.position.y,0),Eatdamage, -18f,Eatnotsound);
    }

    /// <summary>
    /// Slow hits give a held tint (1.1) on freezable zombies; other hits keep an existing held tint
    /// and otherwise start a 0.5 flash.
    /// </summary>
    public void Hitbullet(bool slow)
    {
        if (slow)
        {
            if (canbefreezed)
            {
                alpha = 1.1f;
            }
            else
            {
                alpha = 0.5f;
            }
        }
        else
        {
            if(alpha > 1)
            {
                alpha = 1.1f;
            }
            else
            {
                alpha = 0.5f;
            }
        }
    }

    public void HitSlowBullet()
    {
        Slowtimes ++;
        Invoke("Displusslowtimes", 10);
    }

    /// <summary>
    /// A freeze hit also adds a 10-second slow, so the zombie stays slowed after the freeze ends.
    /// </summary>
    public void HitFreezeBullet(float freezeseconds)
    {
        Freezetimes++;
        Slowtimes++;
        Invoke("DisplusFreezetimes", freezeseconds);
        Invoke("Displusslowtimes", 10);
    }

    public void HitXuanyunBullet()
    {
        Xuanyuntimes ++;
        Invoke("DisplusXuanyuntimes",1);
    }

    public void HitButter()
    {
        Buttertimes ++;
        Invoke("DisplusButtertimes", 4);
    }

    public void Hitsuperxuanyunbullet(float xuanyunseconds)
    {
        Superxuanyuntimes++;
        Invoke("DisplusSuperxuanyuntimes", xuanyunseconds);
    }

    public void Hitsuperfreezebullet()
    {
        Superfreezetimes++;
        Invoke("DisplusSuperfreezetimes", 5);
    }

    public void Displusslowtimes()
    {
        Slowtimes--;
    }

    public void DisplusFreezetimes()
    {
        Freezetimes --;
    }

    public void DisplusXuanyuntimes()
    {
        if(gameObject != null)
        {
            Xuanyuntimes--;
        }
    }

    public void DisplusButtertimes()
    {
        Buttertimes --;
    }

    public void DisplusSuperxuanyuntimes()
    {
        Superxuanyuntimes--;
    }

    public void DisplusSuperfreezetimes()
    {
        Superfreezetimes--;
    }

    public void DisableCollider()
    {
        coll.enabled = false;
    }

    /// <summary>
    /// Cancelling the pending decrements stops timers from earlier hits from lowering the counters
    /// raised by later hits after this reset.
    /// </summary>
    public void HitUnfreesebullet()
    {
        Slowtimes = 0;
        Freezetimes = 0;
        CancelInvoke("Displusslowtimes");
        CancelInvoke("DisplusFreezetimes");
        diekind = 1;
    }

    public void EndBlow()
    {
        isblowed = false;
    }

    /// <summary>
    /// Speeds and animation speeds are zeroed so that Checkanimspeed cannot restart motion; the
    /// body is then lowered and squashed, and removed after 1 second.
    /// </summary>
    public void Beingyabian()
    {
        coll.enabled = false;
        isbeingyabian = true;
        anim.speed = 0;
        animspeednormol = 0;
        animspeedslowed = 0;
        origionspeed = 0;
        slowspeed = 0;
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
        transform.localScale = new Vector3(0.75f, 0.25f, transform.localScale.z);
        Invoke("Disappear", 1);
    }

    public void Changeline()
    {
        // A lane change can start only when none is running, no knockback is active and gravity is
        // off, since gravityScale is what moves the body.
        if (changelinemode != 3 && canchangeline && !isChangingline && !isbeingjitui &&rb.gravityScale == 0)
        {
            isChangingline = true;
            Delaychangelayer();
            if (origionalcanbejitui)
            {
                canbejitui = false;
            }
            if (changelinemode == 0)
            {
                // Random.Range(1,3) on ints returns 1 or 2; being within 1.29 above the upmax
                // marker forces mode 2, and being within 1.29 below downmax forces mode 1.
                changelinemode = Random.Range(1,3);
                if(transform.position.y < maxupline.transform.position.y + 1.29f)
                {
                    changelinemode = 2;
                }
                if(transform.position.y > maxdownline.transform.position.y - 1.29f)
                {
                    changelinemode = 1;
                }
            }
            if(changelinemode == 1)
            {
                rb.gravityScale = -1;
                changestarty = transform.position.y;
            }
            if (changelinemode == 2)
            {
                rb.gravityScale = 1;
                changestarty = transform.position.y;
            }
        }
        // The move ends once the body has passed 1.29 units from changestarty: it is snapped to
        // exactly that distance, z is set to 0, gravity is turned off and the mode returns to 3.
        if (isChangingline)
        {
            if(transform.position.y > changestarty + 1.29f)
            {
                transform.position = new Vector3(transform.position.x, changestarty + 1.29f, 0);
                if (origionalcanbejitui)
                {
                    canbejitui = true;
                }
                rb.gravityScale = 0;
                rb.velocity = new Vector2(rb.velocity.x, 0);
                changelinemode = 3;
                isChangingline = false;
            }
            if(transform.position.y < changestarty - 1.29f)
            {
                transform.position = new Vector3(transform.position.x, changestarty - 1.29f, 0);
                if (origionalcanbejitui)
                {
                    canbejitui = true;
                }
                rb.gravityScale = 0;
                rb.velocity = new Vector2(rb.velocity.x, 0);
                changelinemode = 3;
                isChangingline = false;
            }
        }
    }

    public void Disappear()
    {
        poolscp.ZombieNumbersInScene--;
        Destroy(gameObject);
    }

    public void Changelineandchangelayer()
    {
        // Shifts all sprites by the change in base order since the last call; for example, moving
        // up 1.29 raises noworder by 129, so every sortingOrder drops by 129.
        noworder = (int)(100 * transform.position.y -orderinlayerrandom);
        int changelayer = noworder - beforeorder;
        for (int i = 0; i < Allspr.Length; i++)
        {
            Allspr[i].sortingOrder -= changelayer;
        }

        beforeorder = noworder;
    }

    public void Delaychangelayer()
    {
        // Runs 1 second after a lane change starts.
        Invoke("Changelineandchangelayer",1);
    }
}
