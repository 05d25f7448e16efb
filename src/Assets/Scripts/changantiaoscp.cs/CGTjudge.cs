/*
 * Relays trigger hits to father: a "Wind"-tagged collider sets isbeingintheair and a
 * "highplant"-tagged one sets hithigh; neither flag is cleared here.
 */
using UnityEngine;
using UnityEngine.UI;
public class CGTjudge:MonoBehaviour
{
    public ChengGanTiao father;
    private void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Wind")
        {
            father.isbeingintheair = true;
        }
        if (collision.gameObject.tag == "highplant")
        {
            father.hithigh = true;
        }
    }
}
