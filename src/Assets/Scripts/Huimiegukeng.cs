/*
 * Activates Damage, switches to the faded1 sprite after fadedtime, and destroys itself after twice
 * that time. For example, fadedtime 2 changes the sprite at 2 s and removes the object at 4 s.
 */
using UnityEngine;

public class Huimiegukeng : MonoBehaviour
{
    public Sprite faded1;
    public float fadedtime;
    SpriteRenderer spr;
    public GameObject Damage;
    // Start is called before the first frame update
    void Start()
    {
        Damage.SetActive(true);
        spr = GetComponent<SpriteRenderer>();
        Invoke("ChangeSprite1", fadedtime);
        Invoke("ChangeSprite2", fadedtime * 2);
    }

    public void ChangeSprite1()
    {
        spr.sprite = faded1;
    }
    public void ChangeSprite2()
    {
        Destroy(this.gameObject);
    }
}
