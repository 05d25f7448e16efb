/*
 * Collects up to 18 plants that enter its trigger and keeps each one's CDtime in plantscd. It
 * zeros those cooldowns when the choosing phase in 全局代码 ends, and restores them once
 * Startgamebutton has been destroyed, refreshing the 9 Blocks through SetCDtime after each change.
 * One-shot flags order the sequence: hassetzero for the zeroing, hasreturn for the restore and
 * haszom for spawning one active copy of zombiecome. Until the restore, the zombiecome template
 * itself is kept inactive.
 */
using TMPro;
using UnityEngine;

public class Jianbukecui : MonoBehaviour
{
    public GameObject[] plants = new GameObject[18];
    public AllPlants[] plantsscp = new AllPlants[18];
    public Blocks[] blocks = new Blocks[9];
    public int minnon;
    public float[] plantscd = new float[18];
    public 全局代码 wholescp;
    public GameObject Startgamebutton;
    public GameObject zombiecome;
    public bool hassetzero;
    public bool gamestart;
    public bool hasreturn;
    public bool haszom;

    private BoxCollider2D coll;

    // Start is called before the first frame update
    void Start()
    {
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        coll = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Empty slots get their saved cooldown reset to 50 every frame, and minnon ends on the
        // highest empty index; for example, slots 16 and 17 empty gives 17.
        for (int i = 0; i < 18; i++)
        {
            if (plants[i] == null)
            {
                minnon = i;
                plantsscp[i] = null;
                plantscd[i] = 50;
            }
        }

        if (!wholescp.choosetime && !hassetzero)
        {
            // After the phase ends, the collider is switched off after 0.4 s so no later plants
            // register, and Startgamebutton is shown after 5 s.
            Invoke("Enablekaishizhandou", 5);
            Invoke("Discoll", 0.4f);
            SetZreo();
            hassetzero = true;
        }

        if (zombiecome.activeSelf && !hasreturn)
        {
            zombiecome.SetActive(false);
        }

        // Unity reports a destroyed Startgamebutton as null, and that is what marks the game start
        // here.
        if (Startgamebutton == null)
        {
            gamestart = true;
            if (!hasreturn)
            {
                hasreturn = true;
                Returncd();
            }
        }

        if (gamestart && !haszom)
        {
            haszom = true;
            GameObject twins = Instantiate(zombiecome, zombiecome.transform.position, Quaternion.identity);
            twins.SetActive(true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        for (int i = 0; i < 18; i++)
        {
            if (plants[i] == null)
            {
                minnon = i;
            }
        }
        // With no empty slot, minnon keeps an old index whose slot is filled, so the entering
        // plant is ignored.
        if (collision.gameObject.layer == LayerMask.NameToLayer("plants") && plants[minnon] == null)
        {
            plants[minnon] = collision.gameObject;
            plantsscp[minnon] = plants[minnon].GetComponent<AllPlants>();
            plantscd[minnon] = plantsscp[minnon].CDtime;
        }
    }

    public void SetZreo()
    {
        for (int i = 0; i < 18; i++)
        {
            if (plantsscp[i] != null)
            {
                plantsscp[i].CDtime = 0;
            }
        }

        for (int i = 0; i < 9; i++)
        {
            blocks[i].SetCDtime();
        }
    }

    public void Returncd()
    {
        for (int i = 0; i < 18; i++)
        {
            if (plantsscp[i] != null)
            {
                plantsscp[i].CDtime = plantscd[i];
            }
        }

        for (int i = 0; i < 9; i++)
        {
            blocks[i].SetCDtime();
        }
    }

    public void Enablekaishizhandou()
    {
        Startgamebutton.SetActive(true);
    }


    public void Encoll()
    {
        coll.enabled = true;
    }

    public void Discoll()
    {
        coll.enabled = false;
    }
}
