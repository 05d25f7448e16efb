/*
 * A short-lived area, removed 0.1 s after Start, that pushes the first zombie it touches 2.6 units
 * right. The push applies only if that zombie is tagged small or middle, has isjiangwang false and
 * has x below 7.
 */
using UnityEngine;

public class Moshuguxiaoshi : MonoBehaviour
{
    GameObject thiszombie;
    AllZombies thiszom;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("Disappear", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // 检查碰撞的对象是否在指定的层中
        if (other.gameObject.layer == LayerMask.NameToLayer("zombies") && thiszombie == null)
        {
            // The first zombies-layer contact is latched even if it is not moved, so every later
            // contact is ignored.
            thiszombie = other.gameObject;
            thiszom = thiszombie.GetComponent<AllZombies>();
            if ((other.gameObject.tag == "small" || other.gameObject.tag == "middle") && thiszom.isjiangwang == false)
            {//可以传送的僵尸
                // For example, x 6.9 becomes 9.5, while a zombie at x 7 stays where it is.
                if (other.gameObject.transform.position.x < 7)
                {
                    other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x + 2.6f, other.gameObject.transform.position.y, 0);
                }
            }
        }
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}
