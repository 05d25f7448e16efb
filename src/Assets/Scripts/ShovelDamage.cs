using UnityEngine;

public class ShovelDamage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Lives 0.05 s, so only plants it overlaps right away can be hit.
        Invoke("Disappear", 0.05f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("plants"))
        {
            AllPlants allplants = collision.gameObject.GetComponent<AllPlants>();
            // Plants above the 30010 line, such as an occupied pot holding 31000, are skipped.
            // Destroying after one hit limits each use to one plant.
            if (allplants.HP < 30010)
            {
                allplants.HP -= 30000;
                Destroy(gameObject);
            }
        }
    }

    public void Disappear()
    {
        Destroy(gameObject);
    }
}
