using UnityEngine;

// 阳光对象（向日葵等的 sunprefab）: 被点击就把阳光加到阳光计数上, 播放收集音效后消失
public class Yangguang : MonoBehaviour
{
    public int sunvalue = 25; //这颗阳光的数值
    private Sunnumber sunnumber;

    void Start()
    {
        sunnumber = GameObject.Find("sun").GetComponent<Sunnumber>();
    }

    private void OnMouseDown()
    {
        // Raises both the spendable sun and the total collected by sunvalue, 25 by default.
        sunnumber.sunnumerhere += sunvalue;
        sunnumber.wholecollectsunnumber += sunvalue;
        SoundYinxiao.InstanceYinxiao.CollectSunAudio();
        Destroy(gameObject);
    }
}
