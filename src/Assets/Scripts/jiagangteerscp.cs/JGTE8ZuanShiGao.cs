/*
 * Spawns the keng prefab at kengpoint, unrotated, each time Createkeng is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class JGTE8ZuanShiGao:MonoBehaviour
{
    public GameObject keng;
    public Transform kengpoint;
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }
    public void Createkeng()
    {
        Instantiate(keng,kengpoint.position,Quaternion.identity);
    }
}
