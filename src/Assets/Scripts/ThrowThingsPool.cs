/*
 * Pools one thrown-object prefab, keeping at most 50 idle instances, and places a fresh one at the
 * given position on each Createdamage call. Each instance's zombieeat component is given this
 * pool, and Update copies the pool's counts into public fields every frame.
 */
using UnityEngine;
using UnityEngine.Pool;

public class ThrowThingsPool : MonoBehaviour
{
    public GameObject thisThrowthing;

    private ObjectPool<GameObject> thisThrowthingpool;

    public int countAll;
    public int countActive;
    public int countInactive;

    private void Awake()
    {
        thisThrowthingpool = new ObjectPool<GameObject>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, true, 10, 50);
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        countAll = thisThrowthingpool.CountAll;
        countActive = thisThrowthingpool.CountActive;
        countInactive = thisThrowthingpool.CountInactive;
    }

    private GameObject createFunc()
    {
        GameObject obj = Instantiate(thisThrowthing, transform);
        obj.GetComponent<zombieeat>().pool = thisThrowthingpool;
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

    public void Createdamage(Vector3 position)
    {
        // Get runs actionOnGet first, so the object is already active when its position is set.
        GameObject newdamage = thisThrowthingpool.Get();
        ThrowThings newscp = newdamage.GetComponent<ThrowThings>();
        newdamage.transform.position = position;
    }
}
