/*
 * Sets beblowed to true when this trigger first meets a "Wind"-tagged collider; nothing in this
 * class clears it.
 */
using UnityEngine;
using UnityEngine.UI;
public class JudgeIntheair:MonoBehaviour
{
    private  BoxCollider2D coll;
    public bool beblowed;
    private void Start()
    {
        coll = GetComponent<BoxCollider2D>();
    }
    private void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Wind")
        {
            beblowed = true;
        }
    }
}
