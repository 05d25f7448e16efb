using UnityEngine;

public class sunflowertry : MonoBehaviour
{
    public GameObject sunprefab;
    public Transform thissunflower;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void CreateSunshine()
    {
        // Spawned 0.1 above the flower, with alpha forced to 1 so the sun starts fully opaque.
        GameObject sun = Instantiate(sunprefab, new Vector3(thissunflower.position.x, thissunflower.position.y + 0.1f, thissunflower.position.z), Quaternion.identity);
       SpriteRenderer spriteRenderer = sun.GetComponent<SpriteRenderer>();
        spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
    }
}
