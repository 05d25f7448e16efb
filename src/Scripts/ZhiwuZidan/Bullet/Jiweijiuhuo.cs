using UnityEngine;

public class Jiweijiuhuo : MonoBehaviour
{
    public GameObject zombieeatbullet;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Spawning does not remove this object; Disappear must be called separately.
    /// </summary>
    public void Createzombieeat()
    {
        Instantiate(zombieeatbullet, transform.position, Quaternion.identity);
    }
    public void Disappear()
    {
        Destroy(gameObject);
    }
}
