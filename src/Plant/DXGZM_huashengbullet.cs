/*
 * Each time the bullet is enabled, including on reuse from a pool, it moves right at 7 units per
 * second and shows either upimage or downimage with even odds.
 */
using UnityEngine;

public class DXGZM_huashengbullet : DanxiaoguzhimengBullet
{

    public GameObject upimage;
    public GameObject downimage;
    private Rigidbody2D rb;
    protected override void Start(){
        base.Start();
    }
    protected override void Update() {
        base.Update();
    }
    protected override void OnEnable() {
        base.OnEnable();
        // The body is cached here because OnEnable runs before Start.
        if(rb==null){
            rb=GetComponent<Rigidbody2D>();
        }
        rb.velocity=new Vector2(7f,0f);
        if(Random.Range(0f,1f)<0.5f){
            upimage.SetActive(false);
            downimage.SetActive(true);
        }
        else{
            upimage.SetActive(true);
            downimage.SetActive(false);
        }
    }
}
