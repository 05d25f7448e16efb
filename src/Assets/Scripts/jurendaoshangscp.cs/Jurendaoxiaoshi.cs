/*
 * Deactivates itself 0.1 s after Start and after every later enable, so each activation lasts only
 * a moment.
 */
using UnityEngine;
using UnityEngine.UI;
public class Jurendaoxiaoshi:zombieeat
{
    protected override void Start()
    {
        base.Start();
        Invoke("Setactivefalse", 0.1f);
    }
    private void OnEnable()
    {
        Invoke("Setactivefalse", 0.1f);
    }
    private void Update()
    {

    }
    public void Setactivefalse()
    {
        gameObject.SetActive(false);
    }
}
