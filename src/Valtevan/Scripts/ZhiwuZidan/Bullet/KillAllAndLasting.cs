using UnityEngine;

public class KillAllAndLasting : trueBullet
{
    // Start is called before the first frame update
    protected  void Start()
    {
        base.Start();

    }

    // Update is called once per frame
    void Update()
    {
        
       
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
        // 检查碰撞的对象是否在指定的层中
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies"))
        {
            // Every zombie touched is removed via Disappear, with no HP check.
            other.gameObject.GetComponent<AllZombies>().Disappear();
        }

    }
    
}
