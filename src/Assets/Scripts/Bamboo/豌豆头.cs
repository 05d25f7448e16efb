/*
 * Pea-shooting head that drifts right at 1 unit per second after being raised 0.3 and set to z 0.
 * It fires through the WandouPool script found by name. The two animator setters switch its
 * states, and Shootbullet asks the pool for a random burst.
 */
using UnityEngine;

public class 豌豆头 : MonoBehaviour
{
    private Animator animat;
    private Rigidbody2D Rb;
    public Transform firepoint;
    public int num;
    public GameObject pool;
    public WandouPool poolscp;
    // Start is called before the first frame update
    void Start()
    {
        animat=GetComponent<Animator>();
        Rb=GetComponent<Rigidbody2D>();
        Rb.velocity=new Vector2(1f,0f);
        transform.position=new Vector3(transform.position.x,transform.position.y+0.3f,0);
        pool=GameObject.Find("Wandoupool(Clone)");
        poolscp=pool.GetComponent<WandouPool>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Onettotwo(){
        animat.SetBool("attack",true);
    }
    public void Twotothree(){
        animat.SetBool("disappear",true);
    }
    public void Shootbullet(){
        // The integer overload excludes the upper bound, so bursts are 3 to 6 bullets.
        num=Random.Range(3,7);
        for(int i=0;i<num;i++){
            poolscp.Createwandou(firepoint.position,true);
        }
    }
}
