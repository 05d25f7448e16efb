using TMPro;
using UnityEngine;

public class Mianzeshengming : MonoBehaviour
{
    private 全局代码 wholescp;
    public GameObject panal;

    // Start is called before the first frame update
    void Start()
    {
        // 全局代码 must sit on this same GameObject.
        wholescp = GetComponent<全局代码>();
    }

    // Update is called once per frame
    void Update()
    {
        // The panel is shown once the game starts and destroyed after 10 s. The null check stops
        // it from being shown again.
        if (panal != null && wholescp.gamestart && panal.activeSelf == false)
        {
            panal.SetActive(true);
            Invoke("Close", 10f);
        }
    }

    public void Close()
    {
        Destroy(panal.gameObject);
    }
}
