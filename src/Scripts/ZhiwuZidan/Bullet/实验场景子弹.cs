using UnityEngine;

public class 实验场景子弹 : trueBullet
{
    public Rigidbody2D rb;
    protected BoxCollider2D BoxCollider2D;
    // Start is called before the first frame update
    protected override  void Start()
    {
        BoxCollider2D = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();

        // Components are fetched before base Start runs. No velocity is set here.
        base.Start();
    }

   
}
