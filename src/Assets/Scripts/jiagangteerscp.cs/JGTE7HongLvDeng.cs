/*
 * The first time the sibling JGTE1JuRen has a plant ahead, this writes fixed values to it:
 * animation speeds 1 and 0.5, move speeds 0.26 and 0.13, and the hongdeng sprite. finishrush keeps
 * this from repeating.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE7HongLvDeng:MonoBehaviour
{
    public bool finishrush;
    private JGTE1JuRen jurenscp;
    public SpriteRenderer honglvdengspr;
    public Sprite hongdeng;
    private Animator anim;
    private void Start()
    {
        jurenscp = GetComponent<JGTE1JuRen>();
        anim = GetComponent<Animator>();
    }
    private void Update()
    {
        if(jurenscp.hasplantforward && !finishrush)
        {
            finishrush = true;
            jurenscp.animspeednormol = 1;
            jurenscp.animspeedslowed = 0.5f;
            jurenscp.origionspeed = 0.26f;
            jurenscp.slowspeed = 0.13f;
            honglvdengspr.sprite = hongdeng;
        }
        // At death the same values and the idle flag are rewritten every frame, whether or not the
        // first change already happened.
        if(jurenscp.HPzom<=0)
        {
            finishrush = true ;
            anim.SetBool("idle",true);
            jurenscp.isidling = true;
            jurenscp.animspeednormol = 1;
            jurenscp.animspeedslowed = 0.5f;
            jurenscp.origionspeed = 0.26f;
            jurenscp.slowspeed = 0.13f;
            honglvdengspr.sprite = hongdeng;
        }
    }
}
