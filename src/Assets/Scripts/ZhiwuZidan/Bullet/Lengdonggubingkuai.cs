/*
 * An ice block that reuses the AllPlants HP, specialdie flag and sprite renderer. It melts at 200
 * HP per second and swaps to a more broken sprite at each 400 HP step. When HP reaches 0 or
 * specialdie is set, it restores the attached zombie's animation speeds and destroys itself.
 */
using UnityEngine;

public class Lengdonggubingkuai : AllPlants
{
    public AllZombies thisattachzombie;
    public float disappeartime;
    public GameObject suilie;
    public Sprite[] brokes;
    public GameObject imageobj;
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
        // The renderer on imageobj replaces the one assigned by base Start, so sprite swaps show
        // on the child image.
        spriteRenderer = imageobj.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        HP -= 200 * Time.deltaTime;
        // The integer cast truncates: HP 1700 gives stage 4 and HP 1500 gives stage 3. HP of 2000
        // or more matches no case and leaves the sprite unchanged.
        switch ((int)(HP / 400))
        {
            case 0:
                // Comparing against the current sprite makes each stage swap, and its shard
                // effect, happen once rather than every frame.
                if (spriteRenderer.sprite != brokes[0])
                {
                    spriteRenderer.sprite = brokes[0];
                    Instantiate(suilie, transform.position, Quaternion.identity);
                }
                break;
            case 1:
                if (spriteRenderer.sprite != brokes[1])
                {
                    spriteRenderer.sprite = brokes[1];
                    Instantiate(suilie, transform.position, Quaternion.identity);
                }
                break;
            case 2:
                if (spriteRenderer.sprite != brokes[2])
                {
                    spriteRenderer.sprite = brokes[2];
                    Instantiate(suilie, transform.position, Quaternion.identity);
                }
                break;
            case 3:
                if (spriteRenderer.sprite != brokes[3])
                {
                    spriteRenderer.sprite = brokes[3];
                    Instantiate(suilie, transform.position, Quaternion.identity);
                }
                break;
            case 4:
                if (spriteRenderer.sprite != brokes[4])
                {
                    // Stage 4 swaps the sprite without spawning shards.
                    spriteRenderer.sprite = brokes[4];
                }
                break;
        }
        if (specialdie==true)
        {
            Wangyudisappear();
        }
        if (HP <= 0)
        {
            Wangyudisappear();
        }

    }
    public void Wangyudisappear()
    {
        // suilie is checked here before it is used.
        if (suilie != null)
        {
            Instantiate(suilie, transform.position, Quaternion.identity);
        }
        thisattachzombie.animspeednormol = 1;
        thisattachzombie.animspeedslowed = 0.5f;
        Destroy(gameObject);
    }
}
