/*
 * Shared behaviour for the jiagangteer zombies. Each frame, Update keeps the normal and extended
 * colliders from both being on, shuts off colliders and status counters once dead, and runs
 * Checkfront, whose plant overlap test sets hasplantforward. A plant ahead starts a smash cycle
 * that Startza and Hasfinishedza advance through animator flags. At half HP the zombie requests
 * one xiaogui throw, and bandage objects appear at two-thirds and one-third HP.
 */
using UnityEngine;
using UnityEngine.UI;
public class AllJiagangteer:AllZombies
{
    public bool needtoza;
    public bool finishza;
    public bool iszaing;
    public bool hasplantforward;
    public bool hasthrowxiaogui;
    public bool canthrowxiaogui;
    public int mode;
    public GameObject xiaoguiprefab;
    public Transform jiagangcheckpoint;
    public float checkradious=1.1f;
    public GameObject yabianarea;
    public BoxCollider2D extendcoll;
    public GameObject bengdai1;
    public GameObject bengdai2;
    private bool show1;
    private bool show2;
    private GameObject leftmax;
    private float leftmaxx;
    public GameObject neishou;
    public GameObject waishou;
    public GameObject hongyanjing;
    public GameObject wuqi;
    public GameObject xiaoguitou;
    public GameObject diaoluowuqi;
    private SpriteRenderer neishouspr;
    private SpriteRenderer waishouspr;
    private SpriteRenderer hongyanjingspr;
    private SpriteRenderer wuqispr;
    private SpriteRenderer bond1spr;
    private SpriteRenderer bond2spr;
    private SpriteRenderer xiaoguitouspr;
    private SpriteRenderer diaoluowuqispr;
    public AudioSource zasource;
    public AudioSource diesource;
    protected override void Start()
    {
        base.Start();
        HPzom = maxHP;
        radious = 0;
        shandianlanmeipianyi = 1;
        leftmax = GameObject.Find("leftground");
        // Read once here, so moving the leftground object later does not change the throw limit.
        leftmaxx = leftmax.transform.position.x;
        neishouspr = neishou.GetComponent<SpriteRenderer>();
        waishouspr = waishou.GetComponent<SpriteRenderer>();
        hongyanjingspr = hongyanjing.GetComponent<SpriteRenderer>();
        wuqispr = wuqi.GetComponent<SpriteRenderer>();
        bond1spr = bengdai1.GetComponent<SpriteRenderer>();
        bond2spr = bengdai2.GetComponent<SpriteRenderer>();
        xiaoguitouspr = xiaoguitou.GetComponent<SpriteRenderer>();
        diaoluowuqispr = diaoluowuqi.GetComponent<SpriteRenderer>();
        // neishou sits one below -(int)orderinlayer and waishou three above it; with orderinlayer
        // 10 they get -11 and -7.
        neishouspr.sortingOrder = -(int)orderinlayer - 1;
        waishouspr.sortingOrder = -(int)orderinlayer + 3;
        hongyanjingspr.sortingOrder = -(int)orderinlayer + 1;
        wuqispr.sortingOrder = -(int)orderinlayer + 2;
        bond1spr.sortingOrder = -(int)orderinlayer + 1;
        bond2spr.sortingOrder = -(int)orderinlayer + 1;
        xiaoguitouspr.sortingOrder = -(int)orderinlayer + 1;
        diaoluowuqispr.sortingOrder = -(int)orderinlayer + 1;
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        // If both colliders are on, the normal one is kept; the Createext state (coll off,
        // extendcoll on) is left as it is.
        if (coll.enabled && extendcoll.enabled)
        {
            coll.enabled = true ;
            extendcoll.enabled = false ;
        }
        // This is reapplied every frame while dead, so any status counter or collider that gets
        // set again after death is cleared on the next frame.
        if (HPzom <= 0)
        {
            coll.enabled = false;
            extendcoll.enabled = false;
            Freezetimes  = 0;
            Slowtimes  = 0 ;
            Xuanyuntimes = 0 ;
            Superxuanyuntimes  = 0;
            Buttertimes  = 0;
            canbepush = false;
        }
        Checkfront();
        // The throw happens at most once, and only while the zombie is more than 5.2 units right
        // of leftground; with leftground at x = -6 that means x > -0.8. While the zombie stays
        // left of that point, it does not throw.
        if (HPzom <= maxHP / 2 && !hasthrowxiaogui && transform.position.x > leftmaxx + 5.2f)
        {
            anim.SetBool("throwxiaogui", true);
            hasthrowxiaogui = true ;
        }
        // iszaing and needtoza block re-entry, so a plant that stays ahead starts only one cycle
        // until Hasfinishedza clears them.
        if(hasplantforward && !needtoza && !iszaing)
        {
            iszaing = true;
            needtoza = true ;
            finishza = false ;
            anim.SetBool("finishza", false);
        }
        // With maxHP 300, the first bandage shows at 200 HP and the second at 100; show1 and show2
        // limit each SetActive to one call.
        if(HPzom<=maxHP*2/3 && !show1)
        {
            show1 = true;
            bengdai1.SetActive(true);
        }
        if (HPzom <= maxHP / 3 && !show2)
        {
            show2=true;
            bengdai2.SetActive(true);
        }
    }
    public void Createext()
    {
        coll.enabled = false;
        extendcoll.enabled = true;
    }
    public void Createyabian()
    {
        yabianarea.SetActive(true);
    }
    public void disableext()
    {
        extendcoll.enabled = false;
        coll.enabled = true;
    }
    public void Checkfront()
    {
        // The box is 1 unit wide and checkradious tall, unrotated, centred on jiagangcheckpoint,
        // and counts only colliders on Plantslayer.
        Collider2D[] soncheckthree = Physics2D.OverlapBoxAll(jiagangcheckpoint.position, new Vector2(1, checkradious), 0, Plantslayer);
        int amount = 0;
        foreach (Collider2D scp in soncheckthree)
        {
            amount += 1;
        }
        if (amount > 0)
        {
            hasplantforward = true;
        }
        else
        {
            hasplantforward = false ;
        }
        // While the isthrowing flag is set, a plant ahead is ignored, so no smash starts
        // mid-throw.
        if (anim.GetBool("isthrowing"))
        {
            hasplantforward = false ;
        }
    }
    public void Throwxiaogui()
    {
        Instantiate(xiaoguiprefab, transform.position, Quaternion.identity);
    }
    public void Hasfinishedza()
    {
        finishza = true;
        iszaing = false;
        needtoza = false;
        isidling = false;
        anim.SetBool("finishza",true);
        anim.SetBool("iszaing", false);
    }
    /// <summary>
    /// Finishes the smash early only when the throwxiaogui flag is set; otherwise it does nothing.
    /// </summary>
    public void Endiszaing()
    {
        if(anim.GetBool("throwxiaogui"))
        {
            Hasfinishedza();
        }
    }
    public void Finishthrowxiaogui()
    {
        anim.SetBool("throwxiaogui", false);
        anim.SetBool("isthrowing",false);
        isidling = false;
    }
    public void Startza()
    {
        anim.SetBool("iszaing", true);
        isidling = true;
    }
    public void Startthrow()
    {
        // isthrowing is raised only while hasthrowxiaogui is false; isidling is set either way.
        if (!hasthrowxiaogui)
        {
            anim.SetBool("isthrowing",true);
        }
        isidling = true;
    }
    public void Checkwalk()
    {
        isidling = false; 
    }
    public void Soundza()
    {
        zasource.Play();
    }
    public void Sounddie()
    {
        diesource.Play();
    }
    public void Destroyxiaoguitou()
    {
        Destroy(xiaoguitou);
    }
}
