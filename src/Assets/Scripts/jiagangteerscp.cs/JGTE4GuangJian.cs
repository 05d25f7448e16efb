/*
 * Puts the sibling JGTE1JuRen into its smash cycle on a random timer. Unless the Animator starts
 * idle, RandomJianqi runs after mintime to maxtime seconds, sets hasplantforward, clears finishza
 * and reschedules itself. CreateJianqi spawns jianqi at jianqipoint.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE4GuangJian:MonoBehaviour
{
    public GameObject jianqi;
    public Transform jianqipoint;
    public float mintime=7;
    public float maxtime = 20;
    public float nexttime;
    private Animator anim;
    private JGTE1JuRen guangjianjuren;
    private void Start()
    {
        anim = GetComponent<Animator>();
        guangjianjuren = GetComponent<JGTE1JuRen>();    
        if (!anim.GetBool("idle"))
        {
            nexttime = Random.Range(mintime, maxtime);
            // Invoke finds the method by name, so renaming RandomJianqi stops the timer.
            Invoke("RandomJianqi", nexttime);
        }
    }
    private void Update()
    {
        
    }
    public void RandomJianqi()
    {
        guangjianjuren.hasplantforward = true;
        anim.SetBool("finishza", false);
        nexttime = Random.Range(mintime, maxtime);
        Invoke("RandomJianqi", nexttime);
    }
    public void CreateJianqi()
    {
        Instantiate(jianqi, jianqipoint.position,Quaternion.identity);
    }
}
