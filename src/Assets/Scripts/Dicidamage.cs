/*
 * Pooled damage object that rolls canjitui each time it is enabled and hands itself back to the
 * pool 0.1 seconds later. Start is left empty, so the base Start never runs.
 */
using UnityEngine;
using UnityEngine.Pool;
public class Dicidamage : trueBullet
{
    public bool isone;
    public float oneposs;
    public float thisposs;
    public ObjectPool<GameObject> pool;
    protected override void Start()
    {
    }

    private void OnEnable()
    {
        Invoke("Returnpool", 0.1f);
        canjitui = false;
        // canjitui is rolled only for isone: with oneposs 0.3 it becomes true on about 30% of
        // enables. Otherwise it keeps the false set just above.
        if (isone)
        {
            thisposs = UnityEngine.Random.Range(0f, 1f);
            if (thisposs < oneposs)
            {
                this.canjitui = true;
            }
            else
            {
                this.canjitui = false;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// pool must be assigned before the delayed call fires.
    /// </summary>
    public void Returnpool()
    {
        pool.Release(this.gameObject);
    }
}
