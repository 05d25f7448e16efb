/*
 * Charges and fires a shot when a zombie enters a box of size (length, wide) at checkpoint.
 * shoottrybullet clears "finish" and raises "attack", shoottruebullet spawns the projectile at
 * firepoint, and Finishxuli and Finishattack lower those flags again. At level one, Checkone may
 * set "speed", which Finishxuli clears. At level two the first shot is superbullet and every later
 * one is twobullet, tracked by twoonce.
 */
using UnityEngine;

public class Chongnengyouzi:AllPlants//柚子的其他特技是自带的，不用写代码，比如召唤动画和播放音乐等等，好用
{
    public Transform firepoint;

    public Transform checkpoint;

    public LayerMask zombies;

    public GameObject onebullet;
    public GameObject twobullet;

    public GameObject tou;

    public GameObject superbullet;

    public SpriteRenderer Front;
    public SpriteRenderer Back;
    public SpriteRenderer youzi;

    public bool isxuliing;//用动画事件被激活，标志着这段动画在播放
    public bool twoonce;//二型只产生一次超级子弹，之后都产生普通子弹
    public float oneposs;//一型触发速度加倍的概率
    

    protected override void Start()
    {
        base.Start();
        halfsize = new Vector2(length, wide);
        // Stacks the three extra renderers just above the base sprite: Back at +1, youzi at +2 and
        // Front at +3, so youzi draws between Back and Front.
        Front.sortingOrder = spriteRenderer.sortingOrder + 3;
        Back.sortingOrder = spriteRenderer.sortingOrder + 1;
        youzi.sortingOrder = spriteRenderer.sortingOrder + 2;
    }


    protected override void Update()
    {
        base.Update();
    }

    public void shoottrybullet()
    {
        if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0, zombies))
        {
            anim.SetBool("finish", false);
            thereisazombie = true;
            anim.SetBool("attack", true);
        }
        else
        {
            thereisazombie = false;
        }
    }

    public void shoottruebullet()
    {
        
        if (!istwo)
        {
            Vector2 truebulletpos = firepoint.position;
            Instantiate(onebullet, truebulletpos , Quaternion.identity);
        }
        if (istwo)
        {
            Vector2 truebulletpos = firepoint.position;
            if (twoonce)
            {
                Instantiate(twobullet, truebulletpos , Quaternion.identity);
                
            }
            else
            {
                Instantiate(superbullet, truebulletpos , Quaternion.identity);
                twoonce = true;
            }
            
        }



        

    }
    
    public void Finishxuli()
    {
        anim.SetBool("finish", true);
        anim.SetBool("speed", false);
        isxuliing = false;
    }

    public void Finishattack()
    {
        anim.SetBool("attack", false);
    }

    public void Checkone()
    {
        if(isone)
        {
            // Random.Range over floats returns a value from 0 to 1, so with oneposs 0.25 about one
            // call in four sets "speed".
            if(Random.Range(0,1f) < oneposs)
            {
                anim.SetBool("speed", true);
            }
           
        }
    }

}
