/*
 * Grows a shot and fires it when the player holds the left mouse button inside its rect.
 * Createbullet counts growth steps until hasbullet is set. Update then starts the attack animation
 * on a held click inside rect, and Shoottruebullet spawns a randomly chosen bullet. Finishshoot
 * clears hasbullet and the animator flags for the next growth.
 */
using UnityEngine;

public class Kaixinguo : AllPlants
{
	public GameObject kxgtrybullet;

	public GameObject commonbullet;

	public GameObject onebullet;

	public GameObject twobullet;

	public float oneposs;

	public float twoposs;

	public int needtogrowtimes;

	public int presentgrowtimes;

	public Transform firepoint;

	private GameObject thistimebullet;

	private Kaixinguobullet thistimebulletscp;

	public Kaixinguotrybullet trybulletscp;

	public float destination;

	public bool hasbullet;

	private Vector2 mousepos;

	public Rect rect;

	// Start is called before the first frame update
	protected override void Start()
	{
		base.Start();
		// Setup runs only below x = 20; otherwise trybulletscp and rect stay at their defaults.
		if (transform.position.x < 20f)
		{
			kxgtrybullet.SetActive(true);
			trybulletscp = kxgtrybullet.GetComponent<Kaixinguotrybullet>();
			// A 0.8 by 0.8 rect from (x-0.4, y-0.3), so it covers x±0.4 and y-0.3 to y+0.5.
			rect = new Rect(transform.position.x - 0.4f, transform.position.y - 0.3f, 0.8f, 0.8f);
			Invoke("Fillbullet", 0.2f);
		}
	}

	// Update is called once per frame
	protected override void Update()
	{
		base.Update();
		if (hasbullet && Input.GetMouseButton(0))
		{
			mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (rect.Contains(mousepos))
			{
				anim.SetBool("attack", true);
			}
		}
	}

	public void Settryactive()
	{
		kxgtrybullet.transform.position = firepoint.position;
		kxgtrybullet.SetActive(true);
	}

	public void Shoottruebullet()
	{
		if (isone)
		{
			// With oneposs 0.3, about 30% of shots are onebullet and the rest commonbullet;
			// twoposs works the same way when not isone.
			if (Random.Range(0f, 1f) < oneposs)
			{
				thistimebullet = Instantiate(onebullet, firepoint.position, Quaternion.identity);
			}
			else
			{
				thistimebullet = Instantiate(commonbullet, firepoint.position, Quaternion.identity);
			}
		}
		else if (Random.Range(0f, 1f) < twoposs)
		{
			thistimebullet = Instantiate(twobullet, firepoint.position, Quaternion.identity);
		}
		else
		{
			thistimebullet = Instantiate(commonbullet, firepoint.position, Quaternion.identity);
		}
		thistimebulletscp = thistimebullet.GetComponent<Kaixinguobullet>();
		// Distance to destination plus 0.2: destination 8 with firepoint at x 3 gives 5.2.
		thistimebulletscp.Setspeed(destination - firepoint.position.x + 0.2f);
	}

	public void Shoottrybullet()
	{
		kxgtrybullet.SetActive(true);
		kxgtrybullet.transform.position = firepoint.position;
		trybulletscp.Beenabled();
	}

	public void Createbullet()
	{
		presentgrowtimes++;
		// Strictly greater: needtogrowtimes 2 needs three calls.
		if (presentgrowtimes > needtogrowtimes)
		{
			hasbullet = true;
			anim.SetBool("hasbullet", true);
			presentgrowtimes = 0;
		}
	}

	public void Finishshoot()
	{
		anim.SetBool("hasbullet", false);
		hasbullet = false;
		anim.SetBool("attack", false);
		anim.SetBool("finishgrow", false);
	}

	public void Finishgrow()
	{
		anim.SetBool("finishgrow", true);
	}

	public void Fillbullet()
	{
		hasbullet = true;
	}
}
