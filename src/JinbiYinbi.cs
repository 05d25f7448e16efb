/*
 * A dropped coin or diamond that starts with a random sideways speed between -1 and 1. It is
 * marked collected when the mouse enters its collider or after 5 seconds. Update then plays the
 * matching collect sound once, guarded by hassound, and diamonds also play a fall sound on spawn.
 */
using UnityEngine;

public class JinbiYinbi : MonoBehaviour
{
    private Rigidbody2D rb;
    private BoxCollider2D coll;
    public bool becolledted;
    public bool hassound;
    public bool isdiamond;
    public int mode;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        coll = GetComponent<BoxCollider2D>();
        rb.velocity = new Vector2(Random.Range(-1f, 1f), 0);
        //5秒后自动收集
        Invoke("Becollected", 5f);
        if (isdiamond)
        {
            SoundYinxiao.InstanceYinxiao.FallDiamentAudio();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (becolledted && !hassound)
        {
            hassound = true;

            if (!isdiamond)
            {
                SoundYinxiao.InstanceYinxiao.CollectcoinAudio();
            }
            else
            {
                SoundYinxiao.InstanceYinxiao.CollectDiamentAudio();
            }
        }
    }

    public void Stopgoing()
    {
        rb.velocity = new Vector2(0, 0f);
    }

    void OnMouseEnter()
    {
        becolledted = true;
    }

    public void Becollected()
    {
        becolledted = true;
    }
}
