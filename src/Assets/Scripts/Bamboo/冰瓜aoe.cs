/*
 * Runs the base setup and calls disappear 0.04 s later, so the area effect lasts only briefly.
 */
using UnityEngine;

public class 冰瓜aoe : trueBullet//西瓜类伤害的aoe美化
{
    public Rigidbody2D rb;
    protected override void Start() {
        base.Start();
        rb=GetComponent<Rigidbody2D>();
        Invoke("disappear",0.04f);
        }
}
