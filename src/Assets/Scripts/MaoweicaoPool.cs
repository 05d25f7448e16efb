/*
 * Keeps two bullet pools and, every 0.1 seconds, finds the zombie nearest the left edge across all
 * rows. Start picks a row layout from whichever row object it finds, builds one ray origin per row
 * to the left of it, then sizes the per-row array before starting FindLeftMaxZombie on repeat.
 * Each pass casts one rightward ray per row and stores the leftmost hit in LeftMaxZombie, falling
 * back to this object itself when there is none.
 */
using UnityEngine;
using UnityEngine.Pool;

public class MaoweicaoPool : MonoBehaviour
{
    public GameObject Maoweicaobullet;
    public GameObject Maoweicaoonebullet;

    private ObjectPool<GameObject> Maoweicaobulletpool;
    private ObjectPool<GameObject> Maoweicaoonebulletpool;

    public GameObject line5;
    public GameObject line6;
    public GameObject line8;
    public Vector2[] startpoints;
    private GameObject[] eachlinezombies;
    private float raycastDistance = 40f;
    public LayerMask zombieLayerMask;//僵尸层级
    private float minleft;
    public GameObject LeftMaxZombie;

    private void Awake()
    {
        // Both pools share the activate, deactivate and destroy callbacks; with collection checks
        // on, releasing the same object twice throws, and an object released while 100 are already
        // idle is destroyed instead of kept.
        Maoweicaobulletpool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);
        Maoweicaoonebulletpool = new ObjectPool<GameObject>(createFuncone, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);
    }
    void Start()
    {
        line5 = GameObject.Find("row1 (5)");
        line6 = GameObject.Find("row1 (6)");
        line8 = GameObject.Find("row1 (8)");
        if(line8 != null)
        {
            startpoints = new Vector2[8];
            for (int i = 0; i < 8; i++)
            {
                // Origins sit 20 units left of the row object and climb 1.29 units per row from
                // 0.5 below it; with the row at (10, -4), row 0 starts at (-10, -4.5) and row 1 at
                // (-10, -3.21).
                startpoints[i] = new Vector2(line8.transform.position.x - 20, line8.transform.position.y - 0.5f + 1.29f * i);
            }
        }
        else if(line6 != null)
        {
            startpoints = new Vector2[6];
            for (int i = 0; i < 6; i++)
            {
                startpoints[i] = new Vector2(line6.transform.position.x - 15, line6.transform.position.y - 0.5f + 1.29f * i);
            }
        }
        else
        {
            startpoints = new Vector2[5];
            for (int i = 0; i < 5; i++)
            {
                startpoints[i] = new Vector2(line5.transform.position.x - 14, line5.transform.position.y - 0.5f + 1.29f * i);
            }
        }
        //每行最左边僵尸数组
        eachlinezombies = new GameObject[startpoints.Length];
        // The repeating search can start only after eachlinezombies exists, because
        // FindLeftMaxZombie indexes it by row; the first call runs at once.
        InvokeRepeating("FindLeftMaxZombie", 0, 0.1f);
    }

    private void Update()
    {
        if(LeftMaxZombie == null)
        {
            // A destroyed zombie compares equal to null in Unity, so this resets the target to
            // this object between searches.
            LeftMaxZombie = gameObject;
        }
        
    }

    private GameObject createFunc()
    {
        GameObject obj = Instantiate(Maoweicaobullet, transform);
        obj.GetComponent<MaoweicaoCommomBullet>().pool = Maoweicaobulletpool;
        return obj;
    }
    private GameObject createFuncone()
    {
        GameObject obj = Instantiate(Maoweicaoonebullet, transform);
        obj.GetComponent<Maoweicaozuizhong>().pool = Maoweicaoonebulletpool;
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

    public void Createdamage(GameObject thiszombie, Vector3 position)
    {
        GameObject newdamage = Maoweicaobulletpool.Get();
        newdamage.transform.position = position;
        newdamage.GetComponent<MaoweicaoCommomBullet>().GetDesZom(thiszombie);
    }
    public void Createonedamage(GameObject thiszombie, Vector3 position)
    {
        GameObject newdamage = Maoweicaoonebulletpool.Get();
        newdamage.transform.position = position;
        newdamage.GetComponent<Maoweicaozuizhong>().GetDesZom(thiszombie);
    }

    public void FindLeftMaxZombie()
    {
        for (int i = 0; i < startpoints.Length; i++)
        {
            Vector2 origin = startpoints[i];
            GameObject detectedZombie = GetZombieOnRight(origin);
            
            if (detectedZombie != null)
            {
                eachlinezombies[i] = detectedZombie;
            }
            else
            {
                eachlinezombies[i] = null;
            }
        }
        // Starting at 39 means only hits left of x = 39 can win; if every row is empty, or the
        // leftmost hit lies between 38 and 39, minleft stays above 38 and the target falls back to
        // this object.
        minleft = 39f;
        for (int i = 0; i < startpoints.Length; i++)
        {
            if (eachlinezombies[i] != null && eachlinezombies[i].transform.position.x < minleft)
            {
                minleft = eachlinezombies[i].transform.position.x;
                LeftMaxZombie = eachlinezombies[i];
            }
        }
        if (minleft > 38)
        {
            LeftMaxZombie = gameObject;
        }
    }

    private GameObject GetZombieOnRight(Vector2 position)
    {
        Vector2 direction = Vector2.right;
        // Only colliders on zombieLayerMask within 40 units count, and the first one along the ray
        // is returned, so each row reports its nearest zombie.
        RaycastHit2D hit = Physics2D.Raycast(position, direction, raycastDistance, zombieLayerMask);
        if (hit.collider != null)
        {
            return hit.collider.gameObject;
        }
        return null;
    }
}
