using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Pool;

public class HuiJin : MonoBehaviour
{
    float orderinlayer;
    SpriteRenderer sprite;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        // Lower objects get a higher sortingOrder, so they draw in front. The integer random adds
        // 0 to 49, which breaks ties at the same height.
        orderinlayer = 100 * transform.position.y - UnityEngine.Random.Range(0,50);
        sprite.sortingOrder = -(int)orderinlayer;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Disappear()
    {
        Destroy(gameObject);
    }
}
