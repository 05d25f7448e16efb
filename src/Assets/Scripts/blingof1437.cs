/*
 * Pooled effect that Returnpool hands back to pool; pool must be assigned before that call.
 */
using UnityEngine;
using UnityEngine.Pool;
public class blingof1437 : MonoBehaviour
{
    public ObjectPool<GameObject> pool;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void Returnpool()
    {
        pool.Release(this.gameObject);
    }
}
