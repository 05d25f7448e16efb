/*
 * Fades a group of sprites in, holds them, fades them out and destroys the object, while
 * scheduling copies of trymeijun into the eight surrounding cells. Nothing is scheduled until the
 * choosing phase in 全局代码 ends; then Setalpha2 and two Createitself calls are queued once. alpha
 * serves as a phase counter: 0 to 1 is the fade-in, it holds at 1, Setalpha2 jumps it to 2, 2 to 3
 * is the fade-out, and the object is destroyed at 3.
 */
using TMPro;
using UnityEngine;

public class Meijunshengzhang : MonoBehaviour
{
    public float Growtime;
    public float disappeartime;
    public SpriteRenderer[] singles;
    public float alpha;
    public float appeartime = 1;
    public bool finishgrow;
    public bool finishdisappear;
    private 全局代码 wholescp;

    private bool useonce;

    public GameObject trymeijun;

    // Start is called before the first frame update
    void Start()
    {
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!wholescp.choosetime && !useonce)
        {
            useonce = true;
            Invoke("Setalpha2", disappeartime);
            // The first spread comes within a second of Growtime and the second between
            // 2*Growtime-1 and 2*Growtime+1; for example, Growtime 5 gives 4–6 s and 9–11 s.
            Invoke("Createitself", Random.Range(Growtime - 1, Growtime + 1));
            Invoke("Createitself", Random.Range(Growtime - 0.5f, Growtime + 0.5f) * 2f);
        }

        if (alpha >= 0 && alpha < 1)
        {
            // appeartime is a rate: at 1 each fade takes one second and at 2 it takes half a
            // second. Between 1 and 2, alpha does not advance until Setalpha2 runs.
            alpha += Time.deltaTime * appeartime;
        }

        if (alpha >= 2 && alpha < 3)
        {
            alpha += Time.deltaTime * appeartime;
        }

        if (!finishgrow && alpha < 1)
        {
            for (int i = 0; i < singles.Length; i++)
            {
                singles[i].color = new Color(1, 1, 1, alpha);
            }
        }

        if (alpha >= 2)
        {
            for (int i = 0; i < singles.Length; i++)
            {
                // Opacity falls as alpha rises; for example, alpha 2.25 shows 0.75.
                singles[i].color = new Color(1, 1, 1, 3 - alpha);
            }
        }

        if (alpha >= 1)
        {
            finishgrow = true;
        }

        if (alpha > 3)
        {
            finishdisappear = true;
        }

        if (alpha >= 3)
        {
            Destroy(gameObject);
        }
    }

    public void Setalpha2()
    {
        alpha = 2f;
    }

    public void Createitself()
    {
        // Cells are 1.29 apart, and with the three delayed calls the spread covers all eight
        // neighbours in pairs at 0, 0.5, 1 and 1.5 s.
        Instantiate(trymeijun, new Vector3(transform.position.x + 1.29f, transform.position.y, 0),
            Quaternion.identity);
        Instantiate(trymeijun, new Vector3(transform.position.x + 1.29f, transform.position.y + 1.29f, 0),
            Quaternion.identity);
        Invoke("Createup", 0.5f);
        Invoke("Createdown", 1f);
        Invoke("Createleft", 1.5f);
    }

    public void Createup()
    {
        Instantiate(trymeijun, new Vector3(transform.position.x, transform.position.y + 1.29f, 0),
            Quaternion.identity);
        Instantiate(trymeijun, new Vector3(transform.position.x - 1.29f, transform.position.y + 1.29f, 0),
            Quaternion.identity);
    }

    public void Createdown()
    {
        Instantiate(trymeijun, new Vector3(transform.position.x, transform.position.y - 1.29f, 0),
            Quaternion.identity);
        Instantiate(trymeijun, new Vector3(transform.position.x + 1.29f, transform.position.y - 1.29f, 0),
            Quaternion.identity);
    }

    public void Createleft()
    {
        Instantiate(trymeijun, new Vector3(transform.position.x - 1.29f, transform.position.y, 0),
            Quaternion.identity);
        Instantiate(trymeijun, new Vector3(transform.position.x - 1.29f, transform.position.y - 1.29f, 0),
            Quaternion.identity);
    }
}
