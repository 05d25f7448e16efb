/*
 * Holds the current and total collected sun; every Update copies the current amount into
 * 全局代码.wholesunnumber and shows it if a Text is attached.
 */
using UnityEngine;
using UnityEngine.UI;

// 阳光计数（场景里名为 sun 的对象）: 玩家现有的阳光和收集的阳光总数, 全局代码的总阳光跟着它走
public class Sunnumber : MonoBehaviour
{
    public int sunnumerhere; //现有的阳光
    public int wholecollectsunnumber; //收集到的阳光总数
    private 全局代码 wholescp;
    private Text suntext;

    void Start()
    {
        wholescp = GameObject.Find("全局代码").GetComponent<全局代码>();
        suntext = GetComponent<Text>();
    }

    void Update()
    {
        wholescp.wholesunnumber = sunnumerhere; //选卡时用的总阳光
        if (suntext != null)
        {
            suntext.text = sunnumerhere.ToString();
        }
    }
}
