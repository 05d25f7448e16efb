/*
 * Moves a zombie sideways across the air until it lands or is blown. Start picks a speed in [-6,
 * -3] units per second, and Going applies it each frame while isintheairgoon is true. When
 * judgewind reports beblowed, the zombie's JGTE0RedEye is marked as in the air, its extendcoll is
 * switched off and horizontal travel stops. Landed ends the flight for good, enables coll and
 * hides the JudegbeWind object. The same GameObject must carry a Rigidbody2D, an Animator and a
 * JGTE0RedEye.
 */
using UnityEngine;
using UnityEngine.Pool;


public class KongtouJuren : MonoBehaviour
{
    JGTE0RedEye itself;
    public JudgeIntheair judgewind;
    public GameObject JudegbeWind;
    Rigidbody2D rb;
    Animator anim;
    public BoxCollider2D coll;

    public bool isintheairgoon = true;
    float speed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        itself = GetComponent<JGTE0RedEye>();
        speed = UnityEngine.Random.Range(-6f, -3f);
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the idle animation forced on until landed is set.
        if (!anim.GetBool("landed"))
        {
            anim.SetBool("idle", true);
        }

        if (judgewind.beblowed)
        {
            itself.isbeingintheair = true;
            if (itself.extendcoll.enabled)
            {
                itself.extendcoll.enabled = false;
            }
            isintheairgoon = false;
        }

        // Hides the wind check object once landed, in case it was re-enabled after Landed.
        if (anim.GetBool("landed") && JudegbeWind.activeSelf)
        {
            JudegbeWind.SetActive(false);
        }

        Going();

    }

    public void Landed()
    {
        anim.SetBool("landed", true);
        anim.SetBool("idle", true);
        isintheairgoon = false;
        coll.enabled = true;
        JudegbeWind.SetActive(false);
    }

    public void Going()
    {
        if (isintheairgoon)
        {
            // Moves only along x and forces z to 0.
            transform.position = new Vector3(transform.position.x + Time.deltaTime * speed, transform.position.y, 0);
        }
    }
}
