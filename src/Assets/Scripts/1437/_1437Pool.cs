/*
 * Keeps four Unity object pools. Three hold bullet prefabs that share a bullet1437 component, and
 * one holds an effect prefab with a blingof1437 component. Each created bullet is given its own
 * pool and a reference to this pool component. The effect object is given only its pool. The
 * Create methods get an object, then set its mode and position, or copy position and rotation from
 * a Transform. Every frame, Update copies the counts of the second-stage bullet pool into public
 * fields.
 */
using UnityEngine;
using UnityEngine.Pool;
public class _1437Pool : MonoBehaviour
{
    public GameObject _1437bullet;
    public GameObject _1437onebullet;
    public GameObject _1437twobullet;
    public GameObject _1437bling;
    private ObjectPool<GameObject> _1437bulletpool, _1437onebulletpool, _1437twobulletpool,_1437blingpool;
    /// <summary>
    /// These three counters mirror only _1437twobulletpool, refreshed each frame in Update.
    /// </summary>
    public int countAll;
    public int countActive;
    public int countInactive;
    private void Awake()
    {
        // The three bullet pools keep at most 200 inactive objects each and the effect pool 100,
        // with collection checks on and a starting capacity of 10.
        _1437bulletpool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 200);
        _1437onebulletpool = new ObjectPool<GameObject>(createFuncone, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 200);
        _1437twobulletpool = new ObjectPool<GameObject>(createFunctwo, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 200);
        _1437blingpool = new ObjectPool<GameObject>(createFuncbling, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 100);

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        countAll = _1437twobulletpool.CountAll;
        countActive = _1437twobulletpool.CountActive;
        countInactive = _1437twobulletpool.CountInactive;
    }
    GameObject createFunc()
    {
        GameObject X = Instantiate(_1437bullet, transform);
        X.GetComponent<bullet1437>().pool = _1437bulletpool;
        // This looks up the _1437Pool on this same GameObject, so every bullet points back to the
        // pool component that spawned it.
        X.GetComponent<bullet1437>().poolscpofbullet = gameObject.GetComponent<_1437Pool>();
        return X;
    }
    GameObject createFuncone()
    {
        GameObject X = Instantiate(_1437onebullet, transform);
        X.GetComponent<bullet1437>().pool = _1437onebulletpool;
        X.GetComponent<bullet1437>().poolscpofbullet = gameObject.GetComponent<_1437Pool>();
        return X;
    }
    GameObject createFunctwo()
    {
        GameObject X = Instantiate(_1437twobullet, transform);
        X.GetComponent<bullet1437>().pool = _1437twobulletpool;
        X.GetComponent<bullet1437>().poolscpofbullet = gameObject.GetComponent<_1437Pool>();
        return X;
    }
    GameObject createFuncbling()
    {
        GameObject X = Instantiate(_1437bling, transform);
        X.GetComponent<blingof1437>().pool = _1437blingpool;
        return X;
    }
    void actionOnGet(GameObject obj)
    {
        obj.SetActive(true);
    }
    void actionOnRelease(GameObject obj)
    {
        obj.SetActive(false);
    }
    void actionOnDestroy(GameObject obj)
    {
        Destroy(obj);
    }


    #region 不同类型的子弹
    //生成一发正常的子弹
    public void Createdamage(Vector3 position, int mode)
    {
        // Get has already activated the object, so mode and position are assigned while it is
        // active.
        GameObject damageObj = _1437bulletpool.Get();
        damageObj.GetComponent<bullet1437>().mode = mode;
        damageObj.transform.position = position;
    }
    //一阶段子弹
    public void Createonedamage(Vector3 position, int mode)
    {
        GameObject damageObj = _1437onebulletpool.Get();
        damageObj.GetComponent<bullet1437>().mode = mode;
        damageObj.transform.position = position;
    }
    //二阶子弹
    public void Createtwodamage(Vector3 position, int mode)
    {
        GameObject damageObj = _1437twobulletpool.Get();
        damageObj.GetComponent<bullet1437>().mode = mode;
        damageObj.transform.position = position;
    }
    
    public void Createbling(Transform trans)
    {
        // The effect takes both position and rotation from the given Transform; scale is left as
        // it was.
        GameObject damageObj = _1437blingpool.Get();
        damageObj.transform.position = trans.position;
        damageObj.transform.rotation = trans.rotation;
    }
    #endregion
  
}
