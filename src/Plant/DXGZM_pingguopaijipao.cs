/*
 * Each enable picks a random grid cell and stores its position in random, and Changeland later
 * moves the object there.
 */
using UnityEngine;
public class DXGZM_pingguopaijipao : DanxiaoguzhimengBullet
{
    // 左上角的最大坐标
    public Vector2 leftupmax;
    // 随机生成坐标的大小，左上角坐标加上随机生成大小之后转换为地图坐标
    public Vector2 random;
    // 横向的格子数量
    public int xgezi;
    // 纵向的格子数量
    public int ygezi;
    protected override void Start(){
        base.Start();
    }
    protected override void Update() {
        base.Update();
    }
    protected override void OnEnable() {
        base.OnEnable();
        // 横向纵向随机选取变换的地图坐标点
        random=new Vector2(leftupmax.x+Random.Range(0,xgezi)*1.29f,leftupmax.y-Random.Range(0,ygezi)*1.29f);
    }
    public void Changeland(){
        transform.position=random;
    }
}
