/*
 * Stores two bullet prefabs; its empty overrides keep the base Start and Update from running.
 */
using UnityEngine;

public class Juanhua : AllPlants
{
	public GameObject smallbullet;

	public GameObject bigbullet;

	protected override void Start()
	{
	}

	protected override void Update()
	{
	}
}
