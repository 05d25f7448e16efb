using UnityEngine;

public class dapengutishen : MonoBehaviour
{
    public GameObject push;
    public Transform pushpoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void CreatePush()
    {
        // Spawns at pushpoint, not at this object's position.
        Instantiate(push, pushpoint.position, Quaternion.identity);
    }
    public void disappear()
    {
        Destroy(this.gameObject);
    }
}
