/*
 * A clickable card that reads the scene object named 全局代码 for the next free slot and spawns its
 * plant and image prefabs there.
 */
using UnityEngine;

public class Nonbot : MonoBehaviour
{
    public int No_n;
    public int suncost;
    public GameObject No_n_plant;
    public GameObject prefabimage;
    
    private void Start()
    {
        
    }




    private void Update()
    {
        
    }

    private void OnMouseDown() //选卡阶段被点到: 植物和它的图纸放进卡槽第一个空位
    {
        全局代码 wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        int n = wholescp.minFalseIndex;
        // Only slot indices 0 through 8 spawn anything, so a negative minFalseIndex or any click
        // outside choosetime is ignored.
        if (wholescp.choosetime && n >= 0 && n < 9)
        {
            Instantiate(No_n_plant, wholescp.kacaopos[n], Quaternion.identity);
            Instantiate(prefabimage, new Vector2(wholescp.kacaopos[n].x + 5, wholescp.kacaopos[n].y), Quaternion.identity);
        }
    }
}
