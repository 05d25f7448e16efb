/*
 * Sets a frozen zombie sprite's depth from its height, and spawns CLips when asked.
 */
using UnityEngine;

public class ZombieFreezed : MonoBehaviour
{
    private SpriteRenderer sprite;
    public float orderinlayer;
    public GameObject CLips;
    // Start is called before the first frame update
    private void Start() {
        sprite=GetComponent<SpriteRenderer>();
        // At y=1.5 orderinlayer is 150, giving a sortingOrder of -120.
        orderinlayer=100f*transform.position.y;
        sprite.sortingOrder=-(int)orderinlayer+30;
    }
    public void Createclips()
    {
        Instantiate(CLips, transform.position, Quaternion.identity);
    }
}
