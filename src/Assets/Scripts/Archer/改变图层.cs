/*
 * Sets the sprite's draw order from its height and removes objects placed outside the play area.
 * Worked: y=1 and change=0 give 100-25-0=75, so sortingOrder is -75; lower objects get higher
 * orders and draw in front.
 */
using UnityEngine;

public class 改变图层 : MonoBehaviour
{
    public float change;//该特定对象的z轴调整值，默认无
    public bool canoutside;//该对象在边界外是否能正常渲染，默认为否
    private SpriteRenderer sprite;
    public GameObject upmax;
    public GameObject downmax;
    // Start is called before the first frame update
    void Start()
    {
        sprite=GetComponent<SpriteRenderer>();
        upmax=GameObject.Find("upmax");
        downmax=GameObject.Find("downmax");
        float sortingLayer=100*transform.position.y-25-change;
        sprite.sortingOrder=-(int)sortingLayer;
        // With canoutside set, neither the bounds check nor the sprite enabling runs here.
        if(!canoutside){
            if(transform.position.y>upmax.transform.position.y||transform.position.y<downmax.transform.position.y){
                Destroy(gameObject);
            }else{
                sprite.enabled=true;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
