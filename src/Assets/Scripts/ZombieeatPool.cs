/*
 * Pools two kinds of objects, zombieeat damage objects and ThrowThings projectiles, and configures
 * each one as it is taken out. Update copies the gamestart flag from the 全局代码 component into
 * GameStart every frame. A negative ZombieNumbersInScene makes the next Update recount objects on
 * the "zombies" layer, and writing back that non-negative count stops further recounts.
 */
using UnityEngine;
using UnityEngine.Pool;

public class ZombieeatPool : MonoBehaviour
{
    public int ZombieNumbersInScene;
    public int countNumber;
    public GameObject Zombieeatbullet;
    private ObjectPool<GameObject> Zombieeatpool;
    public GameObject Throwthingorigion;
    private ObjectPool<GameObject> ThrowthingorigionPool;
    public Sprite[] sprites;//投掷物贴图
    public float[] heights;
    private 全局代码 wholescp;
    public bool GameStart;

    private void Awake()
    {
        Zombieeatpool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);
        ThrowthingorigionPool = new ObjectPool<GameObject>(createFuncthrow, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 50);
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
    }
    void Start()
    {

    }

    void Update()
    {
        GameStart = wholescp.gamestart;
        if(ZombieNumbersInScene < 0)
        {
            CountZombieNumbers();
        }
    }

    private GameObject createFunc()
    {
        GameObject obj = Instantiate(Zombieeatbullet, transform);
        obj.GetComponent<zombieeat>().pool = Zombieeatpool;
        return obj;
    }
    private GameObject createFuncthrow()
    {
        GameObject obj = Instantiate(Throwthingorigion, transform);
        obj.GetComponent<ThrowThings>().pool = ThrowthingorigionPool;
        return obj;
    }
    private void actionOnGet(GameObject obj)
    {
        obj.SetActive(true);
    }
    private void actionOnRelease(GameObject obj)
    {
        obj.SetActive(false);
    }
    private void actionOnDestroy(GameObject obj)
    {
        Destroy(obj);
    }

    public void Createdamage(Vector3 position, float damage, float speed, bool notsound)
    {
        GameObject newdamage = Zombieeatpool.Get();
        zombieeat newscp = newdamage.GetComponent<zombieeat>();
        newscp.notsound = notsound;
        newscp.EatDamage = damage;
        newscp.Speed = speed;
        newdamage.transform.position = position;
    }

    public void CreateThrowthing(Vector3 position, int number)
    {
        GameObject newScriptObj = ThrowthingorigionPool.Get();
        ThrowThings newscp = newScriptObj.GetComponent<ThrowThings>();
        SpriteRenderer newsprit = newScriptObj.GetComponent<SpriteRenderer>();
        newScriptObj.transform.position = position;
        // number indexes both heights and sprites, so each array must hold at least number + 1
        // entries, matched entry for entry.
        newscp.height = heights[number];
        newsprit.sprite = sprites[number];
        // The cast applies to position.y before negation, so y = 2.7 gives -(2) * 100 + 80 = -120
        // and y = -1.5 gives -(-1) * 100 + 80 = 180; lower objects draw in front.
        newsprit.sortingOrder = -(int)position.y * 100 + 80;
        newscp.starty = position.y;
    }

    public void CountZombieNumbers()
    {
        countNumber = 0;
        // FindObjectsOfType returns only active objects, so inactive ones are not counted; if no
        // layer is named zombies, NameToLayer gives -1 and the count stays 0.
        GameObject[] allObjects = FindObjectsOfType<GameObject>();
        foreach (GameObject obj in allObjects)
        {
            if (obj.layer == LayerMask.NameToLayer("zombies"))
            {
                countNumber++;
            }
        }
        ZombieNumbersInScene = countNumber;
    }
}
