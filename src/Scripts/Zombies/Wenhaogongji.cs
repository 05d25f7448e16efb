using UnityEngine;

//问号的攻击其实就是一个Zombieeat脚本把速度改一下开始攻击而已
public class Wenhaogongji : zombieeat
{
    // Start is called before the first frame update
    protected override void Start()
    {
        // This does not run the base Start, so it sets no velocity and schedules no return. It
        // starts moving only when StartGo is called.
        Coll=GetComponent<BoxCollider2D>();
        Rb=GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StartGo()
    {
        Coll.enabled=true;
        Rb.velocity=new Vector2(Speed,0);
    }
}
