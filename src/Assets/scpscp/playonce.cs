/*
 * Offers three ways to retire its GameObject: destroy it, release it to the assigned pool, or only
 * deactivate it; the pool variant needs pool set first.
 */
using UnityEngine;
using UnityEngine.Pool;


public class playonce : MonoBehaviour
{
    public ObjectPool<GameObject> pool;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void PlayonceDestroy()
    {

        Destroy(gameObject);
    }

    public void Playonceandsetactivafalse()
    {
        
        pool.Release(gameObject);
    }

    public void PlayonceSetFalse()
    {
        gameObject.SetActive(false);
    }
}
