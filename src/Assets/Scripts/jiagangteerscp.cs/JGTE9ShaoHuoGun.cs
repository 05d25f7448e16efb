/*
 * Unless the Animator starts idle, this calls Createfire at once and then every second; each call
 * activates the firePrefab object if it is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE9ShaoHuoGun:MonoBehaviour
{
    public GameObject firePrefab;
    private Animator anim;
    private void Start()
    {
        anim = GetComponent<Animator>();
        if (!anim.GetBool("idle"))
        {
            InvokeRepeating("Createfire", 0, 1f);		
        }
    }
    private void Update()
    {
        
    }
    public void Createfire()
    {
        if(firePrefab!=null)
        {
            firePrefab.SetActive(true);
        }
    }
}
