/*
 * Keeps two pools of spike damage objects, one per prefab, made as children of this object.
 * Createdamage and Createonedamage take one out, activated, and place it at the given position.
 * Each object keeps its own pool to go back to.
 */
using UnityEngine;
using UnityEngine.Pool;

// 地刺的伤害对象池（Dicipool）
public class DiciPool : MonoBehaviour
{
    public GameObject Dicidamage;
    public GameObject Dicionedamage;
    private ObjectPool<GameObject> Dicidamagepool, Dicionedamagepool;

    private void Awake()
    {
        // Each pool keeps up to 100 returned objects and throws if one is released twice; past
        // 100, a released object is destroyed.
        Dicidamagepool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);
        Dicionedamagepool = new ObjectPool<GameObject>(createFuncone, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);
    }
    GameObject createFunc()
    {
        GameObject obj = Instantiate(Dicidamage, transform);
        Setpool(obj, Dicidamagepool);
        return obj;
    }
    GameObject createFuncone()
    {
        GameObject obj = Instantiate(Dicionedamage, transform);
        Setpool(obj, Dicionedamagepool);
        return obj;
    }
    /// <summary>
    /// Virtual so GangdiciPool can hand the pool to a Gangdicidamage component instead; the prefab
    /// must carry the component looked up here.
    /// </summary>
    protected virtual void Setpool(GameObject obj, ObjectPool<GameObject> pool) //伤害用完后回到这个池
    {
        obj.GetComponent<Dicidamage>().pool = pool;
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

    public void Createdamage(Vector3 position)
    {
        GameObject newdamage = Dicidamagepool.Get();
        newdamage.transform.position = position;
    }
    public void Createonedamage(Vector3 position)
    {
        GameObject newdamage = Dicionedamagepool.Get();
        newdamage.transform.position = position;
    }
}
