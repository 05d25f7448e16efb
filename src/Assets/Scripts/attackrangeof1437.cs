/*
 * Every frame, converts each vertex of the attached EdgeCollider2D to world space and sets
 * thereisazombie if any vertex lies on a collider in the "zombies" layer.
 */
using UnityEngine;

public class attackrangeof1437 : MonoBehaviour
{
	private EdgeCollider2D coll;

	public bool thereisazombie;
	public Bounds bounds;

    public int zombienumber;

	// Start is called before the first frame update
	void Start()
    {
		coll = GetComponent<EdgeCollider2D>();
		// bounds is captured once here and not refreshed.
		bounds = coll.bounds;
	}

    // Update is called once per frame
    void Update()
    {
        Vector2[] points = coll.points;

        thereisazombie = false;

		foreach (Vector2 point in points)
        {
			Vector2 worldPoint = transform.TransformPoint(point);

            if (CheckIfPointCollidesWithLayer(worldPoint, LayerMask.NameToLayer("zombies")))
            {
                thereisazombie = true;
                break;
            }
        }
		Debug.Log("therisazombie = " + thereisazombie);

	}

    bool CheckIfPointCollidesWithLayer(Vector2 point, int layer)
    {
        // The layer index is turned back into a name and then a mask, so OverlapPoint returns only
        // colliders on that layer; the layer test that follows repeats that filter.
        Collider2D collider = Physics2D.OverlapPoint(point, LayerMask.GetMask(LayerMask.LayerToName(layer)));
        if (collider != null && collider.gameObject.layer == layer)
        {
            return true;
        }
        return false;
    }
}
