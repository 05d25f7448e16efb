/*
 * Rolls left at a speed picked once between 2 and 6 units/s. Stpomove halts it, Createzhaohuanwu
 * spawns one random zhaohuanwu entry at zhaohuanpoint and stores it in thiszombie, and Disappear
 * destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
public class Jinglingqiu:MonoBehaviour
{
    public GameObject[] zhaohuanwu;
    public Transform zhaohuanpoint;
    public GameObject zombieyabian;
    public GameObject thiszombie;
    private Rigidbody2D rb;
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-Random.Range(2f,6f), 0);
    }
    private void Update()
    {

    }
    public void Stpomove()
    {
        rb.velocity = new Vector2(0, 0);
    }
    public void Createzhaohuanwu()
    {
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to Length-1; a
        // null slot falls back to entry 0.
        int random=Random.Range(0,zhaohuanwu.Length);
        if (zhaohuanwu[random] != null)
        {
            thiszombie=Instantiate(zhaohuanwu[random], zhaohuanpoint.position, Quaternion.identity);
        }
        else
        {
            thiszombie = Instantiate(zhaohuanwu[0], zhaohuanpoint.position, Quaternion.identity);
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}
