/*
 * Holds two bullet pools of up to 300 idle instances each, both built from prefabs that carry a
 * wandoubullet component, which is given the pool that made it. Createwandou also passes the
 * israndom flag to the bullet, while Createshuangfa only positions it.
 */
using UnityEngine;
using UnityEngine.Pool;

public class WandouPool : MonoBehaviour
{
    public GameObject Wandoubullet;
    public GameObject Shuangfafenliebullet;

    private ObjectPool<GameObject> Wandoubulletpool;
    private ObjectPool<GameObject> Shuangfafenliebulletpool;

    public int countAll;
    public int countActive;
    public int countInactive;
    private void Awake()
    {
        Wandoubulletpool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 300);
        Shuangfafenliebulletpool = new ObjectPool<GameObject>(createFuncShuangfa, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 300);
    }
    void Start()
    {

    }
    void Update()
    {
        // Only Shuangfafenliebulletpool's totals are copied here; CountAll is the sum of the
        // active and inactive counts.
        countAll = Shuangfafenliebulletpool.CountAll;
        countActive = Shuangfafenliebulletpool.CountActive;
        countInactive = Shuangfafenliebulletpool.CountInactive;
    }
    private GameObject createFunc()
    {
        GameObject obj = Instantiate(Wandoubullet, transform);
        obj.GetComponent<wandoubullet>().pool = Wandoubulletpool;
        return obj;
    }
    private GameObject createFuncShuangfa()
    {
        GameObject obj = Instantiate(Shuangfafenliebullet, transform);
        // Both prefabs use the same component type, but each instance holds a reference to its own
        // pool.
        obj.GetComponent<wandoubullet>().pool = Shuangfafenliebulletpool;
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

    public void Createwandou(Vector3 position, bool israndom)
    {
        GameObject newdamage = Wandoubulletpool.Get();
        newdamage.transform.position = position;
        // israndom is assigned after Get, so it overwrites whatever value a reused instance kept
        // from its last use.
        newdamage.GetComponent<wandoubullet>().israndom = israndom;
    }
    public void Createshuangfa(Vector3 position)
    {
        GameObject newdamage = Shuangfafenliebulletpool.Get();
        newdamage.transform.position = position;
    }
}
