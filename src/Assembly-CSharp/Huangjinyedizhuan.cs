/*
 * Produces sun in two ways. While checkupon holds, a timer spawns one sun every needsuntime
 * seconds. A plant entering the trigger pays out suncost/100 suns at once, at least one. Createsun
 * does nothing until the global script reports gamestart, and only an isone tile spawns more than
 * one sun per call.
 */
using UnityEngine;

public class Huangjinyedizhuan : Dizhuan
{
	public GameObject sun;

	public float suntime;

	public float needsuntime;

	public int thisplantsuncost;

	public Vector2 center;

	public AllPlants thisplant;

	public 全局代码 wholescp;

	// Start is called before the first frame update
	protected override void Start()
	{
		base.Start();
		wholescp = GameObject.FindGameObjectWithTag("wholescp").GetComponent<全局代码>();
		if(istwo)
		{needsuntime = 25f;}
	}

	// Update is called once per frame
	protected override void Update()
	{
		base.Update();
		if (checkupon)
		{
			suntime += Time.deltaTime;
		}
		else
		{
			// Leaving the covered state restarts the count.
			suntime = 0f;
		}
		if (suntime > needsuntime)
		{
			Createsun(1);
			suntime = 0f;
		}
	}
	public void Createsun(int n)
	{
		if (wholescp.gamestart)
		{
			if (isone)
			{
				for (int i = 0; i < n; i++)
				{
					Instantiate(sun, new Vector3(transform.position.x, transform.position.y + 0.3f, 0f), Quaternion.identity);
				}
			}
			else
			{
				Instantiate(sun, new Vector3(transform.position.x, transform.position.y + 0.3f, 0f), Quaternion.identity);
			}
		}
	}
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer("plants"))
		{
			thisplant = collision.gameObject.GetComponent<AllPlants>();
			thisplantsuncost = thisplant.suncost;
			if (isone)
			{
				// Integer division: cost 150 gives 25 - 3 = 22 seconds; cost 1000 gives 0, which
				// is raised to 5.
				needsuntime = 25 - thisplantsuncost / 40;
				if(needsuntime < 5f)
				{
					needsuntime = 5f;
				}
			}
			int sunnumber = thisplantsuncost / 100;
			if(sunnumber <= 1)
			{
				sunnumber = 1;
			}
			Createsun(sunnumber);
		}
	}
}
