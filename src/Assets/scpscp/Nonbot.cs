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
}
