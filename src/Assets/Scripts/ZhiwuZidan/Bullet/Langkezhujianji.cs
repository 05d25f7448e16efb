/*
 * Activates preset objects on timers. Modes 1 and 2 show singles[0] after 0.2 s. Mode 3 shows
 * singles[0] to singles[3] at 0.15, 0.45, 0.65 and 0.85 s, so it needs four entries. Other modes
 * show nothing.
 */
using UnityEngine;

public class LangkezhuJianji : MonoBehaviour
{
    public GameObject[] singles;
    public int mode;
    // Start is called before the first frame update
    void Start()
    {
        if(mode==1|| mode == 2)
        {
            Invoke("En1",0.2f);
        }
        if(mode==3)
        {
            Invoke("En1", 0.15f);
            Invoke("En2", 0.45f);
            Invoke("En3", 0.65f);
            Invoke("En4", 0.85f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void En1()
    {
        singles[0].SetActive(true);
    }
    public void En2()
    {
        singles[1].SetActive(true);
    }
    public void En3()
    {
        singles[2].SetActive(true);
    }
    public void En4()
    {
        singles[3].SetActive(true);
    }
}
