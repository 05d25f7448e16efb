/*
 * Sets dicitimes to 3000 and calls the inherited simpledestroy 0.1 seconds later; the base Update
 * is replaced with an empty one.
 */
using UnityEngine;

public class Ci : AllPlants
{
    protected override void Start()
    {
        dicitimes = 3000;
        Invoke("simpledestroy", 0.1f);
    }
    protected override void Update()
    {
        
    }
}
