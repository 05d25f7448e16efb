/*
 * Travels right at speed until it passes distance units from its start. A small- or middle-tagged
 * zombie whose HP is at most damage loses damage HP, has both animation speeds set to 0, and gets
 * a Lengdonggubingkuai ice block linked to it.
 */
using UnityEngine;

public class LengdongguLengdongbullet : MonoBehaviour
{
    AllZombies hitzombies;
    GameObject thisbingkuai;
    Lengdonggubingkuai thisbingkuaiscp;
    public GameObject LengdongguBingkuai;
    public float damage;
    public float speed,distance;
    Rigidbody2D rb;

    float startx;
    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(speed, 0);
        startx=transform.position.x + distance;
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x > startx)
        {
            Disappear();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag =="small" || collision.gameObject.tag == "middle")
        {
            hitzombies = collision.gameObject.GetComponent<AllZombies>();
            if(hitzombies.HPzom <= damage)
            {
                hitzombies.HPzom-= damage;
                // Zeroing both speeds freezes the zombie; the linked ice block sets them back to 1
                // and 0.5 when it disappears.
                hitzombies.animspeednormol = 0;
                hitzombies.animspeedslowed = 0;
                thisbingkuai = Instantiate(LengdongguBingkuai, hitzombies.transform.position, Quaternion.identity);
                thisbingkuaiscp = thisbingkuai.GetComponent<Lengdonggubingkuai>();
                // The link is made right after Instantiate, before the block's first Update, which
                // needs thisattachzombie when it breaks.
                thisbingkuaiscp.thisattachzombie = hitzombies;
            }
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}
