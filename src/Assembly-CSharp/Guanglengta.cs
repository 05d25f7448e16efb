/*
 * Links with other towers of the same tag on a fixed grid to its left and zaps zombies in a box.
 * SetConcatenation fills GLTinPos from eight CheckCenters probes, then turns on connector objects
 * and marks them in usedConcatenation. CreateDamage turns the number of marked connectors into a
 * chain length and gathers zombies into zombiesInAttackArea. It then enables that many
 * Guanglengtaleidian objects, each aimed through Guanglengtabullet.Setposandangle. GLTinPos, the
 * used flags and the zombie slots are cleared only in ResetEvertThing, so earlier results stay
 * until it runs.
 */
using UnityEngine;

public class Guanglengta : AllPlants
{
	public float radious;

	public Transform checkpoint;

	public LayerMask zombies;

	public int canConnectnum;

	public GameObject[] zombiesInAttackArea = new GameObject[8];

	public int zombiesInAreaNum;

	public GameObject[] Guanglengtaleidian;

	public GameObject[] Concatenations;

	public bool[] firstLevelUsed;

	public bool[] usedConcatenation;

	/// <summary>
	/// Grid offsets in cells: indices 0-4 are the column two cells left (y from +2 down to -2), and
	/// 5-7 the column one cell left (y +1, 0, -1). SetConcatenation's connector indices follow this
	/// layout.
	/// </summary>
	public Vector2[] CheckCenters = new Vector2[8]
	{
		new Vector2(-2f, 2f),
		new Vector2(-2f, 1f),
		new Vector2(-2f, 0f),
		new Vector2(-2f, -1f),
		new Vector2(-2f, -2f),
		new Vector2(-1f, 1f),
		new Vector2(-1f, 0f),
		new Vector2(-1f, -1f)
	};

	public bool[] GLTinPos;

	public int ConcatenationLength;

	/// <summary>
	/// Fixed at 8, so canConnectnum must not exceed 8 or Start indexes past the end.
	/// </summary>
	private Guanglengtabullet[] GLTLDscp = new Guanglengtabullet[8];

	private AudioSource fangdianaudio;

	// Start is called before the first frame update
	protected override void Start()
	{
		base.Start();
		fangdianaudio = GetComponent<AudioSource>();
		if(istwo)
		{canConnectnum = 8;}
		// Caches scripts only for the first canConnectnum bolts; CreateDamage never indexes beyond
		// that count.
		for (int i = 0; i < canConnectnum; i++)
		{
			GLTLDscp[i] = Guanglengtaleidian[i].GetComponent<Guanglengtabullet>();
		}
	}

	// Update is called once per frame
	protected override void Update()
	{
		base.Update();
	}

	public void SetConcatenation()
	{
		CheckGLTinPos();
		fangdianaudio.Play();
		// Connectors 0-8 join a far-column tower to a near-column one, and 9, 10 and 11 join near
		// positions 5, 6 and 7 to this tower. firstLevelUsed[0..2] records that those three are
		// already on. A far tower links to the topmost near neighbour it can reach: position 2
		// tries 5, then 6, then 7.
		if (GLTinPos[0] && GLTinPos[5])
		{
			Concatenations[0].SetActive(true);
			Concatenations[9].SetActive(true);
			usedConcatenation[0] = true;
			usedConcatenation[9] = true;
			firstLevelUsed[0] = true;
		}
		if (GLTinPos[1])
		{
			if (GLTinPos[5])
			{
				Concatenations[1].SetActive(true);
				if (!firstLevelUsed[0])
				{
					Concatenations[9].SetActive(true);
				}
				usedConcatenation[1] = true;
				usedConcatenation[9] = true;
				firstLevelUsed[0] = true;
			}
			else if (GLTinPos[6])
			{
				Concatenations[2].SetActive(true);
				Concatenations[10].SetActive(true);
				usedConcatenation[2] = true;
				usedConcatenation[10] = true;
				firstLevelUsed[1] = true;
			}
		}
		if (GLTinPos[2])
		{
			if (GLTinPos[5])
			{
				Concatenations[3].SetActive(true);
				if (!firstLevelUsed[0])
				{
					Concatenations[9].SetActive(true);
				}
				firstLevelUsed[0] = true;
				usedConcatenation[3] = true;
				usedConcatenation[9] = true;
			}
			else if (GLTinPos[6])
			{
				Concatenations[4].SetActive(true);
				if (!firstLevelUsed[1])
				{
					Concatenations[10].SetActive(true);
				}
				firstLevelUsed[1] = true;
				usedConcatenation[4] = true;
				usedConcatenation[10] = true;
			}
			else if (GLTinPos[7])
			{
				Concatenations[5].SetActive(true);
				Concatenations[11].SetActive(true);
				firstLevelUsed[2] = true;
				usedConcatenation[5] = true;
				usedConcatenation[11] = true;
			}
		}
		if (GLTinPos[3])
		{
			if (GLTinPos[6])
			{
				Concatenations[6].SetActive(true);
				if (!firstLevelUsed[1])
				{
					Concatenations[10].SetActive(true);
				}
				usedConcatenation[6] = true;
				usedConcatenation[10] = true;
				firstLevelUsed[1] = true;
			}
			else if (GLTinPos[7])
			{
				Concatenations[7].SetActive(true);
				if (!firstLevelUsed[2])
				{
					Concatenations[11].SetActive(true);
				}
				usedConcatenation[7] = true;
				usedConcatenation[11] = true;
				firstLevelUsed[2] = true;
			}
		}
		if (GLTinPos[4] && GLTinPos[7])
		{
			Concatenations[8].SetActive(true);
			if (!firstLevelUsed[2])
			{
				Concatenations[11].SetActive(true);
			}
			usedConcatenation[8] = true;
			usedConcatenation[11] = true;
			firstLevelUsed[2] = true;
		}
		// Near towers get their link to this tower even with no far tower behind them.
		if (GLTinPos[5])
		{
			if (!firstLevelUsed[0])
			{
				Concatenations[9].SetActive(true);
			}
			usedConcatenation[9] = true;
		}
		if (GLTinPos[6])
		{
			if (!firstLevelUsed[1])
			{
				Concatenations[10].SetActive(true);
			}
			usedConcatenation[10] = true;
		}
		if (GLTinPos[7])
		{
			if (!firstLevelUsed[2])
			{
				Concatenations[11].SetActive(true);
			}
			usedConcatenation[11] = true;
		}
	}

	public void CreateDamage()
	{
		// Starts at 1 so a lone tower still hits one zombie; for example, connectors 1 and 9 in
		// use give length 3.
		ConcatenationLength = 1;
		for (int i = 0; i < usedConcatenation.Length; i++)
		{
			if (usedConcatenation[i])
			{
				ConcatenationLength++;
			}
		}
		Collider2D[] colls = Physics2D.OverlapBoxAll(checkpoint.position, halfsize, 0f, zombies);
		foreach (Collider2D coll in colls)
		{
			// Each collider goes into the first empty slot; once all canConnectnum slots are full,
			// further colliders are dropped.
			for (int i = 0; i < canConnectnum; i++)
			{
				if (zombiesInAttackArea[i] == null)
				{
					zombiesInAttackArea[i] = coll.gameObject;
					break;
				}
			}
		}
		// Slots fill from the front, so the first empty index is the zombie count; -1 means every
		// slot up to canConnectnum is taken.
		zombiesInAreaNum = -1;
		for (int i = 0; i < canConnectnum; i++)
		{
			if (zombiesInAttackArea[i] == null)
			{
				zombiesInAreaNum = i;
				break;
			}
		}
		if (zombiesInAreaNum == -1)
		{
			zombiesInAreaNum = canConnectnum;
		}
		// Bolts are capped by chain length: 5 zombies with length 3 light bolts 0-2 only.
		if (zombiesInAreaNum > ConcatenationLength)
		{
			zombiesInAreaNum = ConcatenationLength;
		}
		for (int i = 0; i < zombiesInAreaNum; i++)
		{
			Guanglengtaleidian[i].SetActive(true);
			if (zombiesInAttackArea[i] != null)
			{
				GLTLDscp[i].Setposandangle(zombiesInAttackArea[i], isone, zombiesInAreaNum, ConcatenationLength, canConnectnum);
			}
		}
	}

	public void ResetEvertThing()
	{
		for (int i = 0; i < usedConcatenation.Length; i++)
		{
			usedConcatenation[i] = false;
		}
		for (int i = 0; i < firstLevelUsed.Length; i++)
		{
			firstLevelUsed[i] = false;
		}
		for (int i = 0; i < GLTinPos.Length; i++)
		{
			GLTinPos[i] = false;
		}
		for (int i = 0; i < zombiesInAttackArea.Length; i++)
		{
			zombiesInAttackArea[i] = null;
		}
	}

	public void CheckGLTinPos()
	{
		for (int i = 0; i < CheckCenters.Length; i++)
		{
			// Each grid step is 1.29 world units, so offset (-2, 2) probes 2.58 left and 2.58 up
			// within radius radious.
			Collider2D[] colls = Physics2D.OverlapCircleAll(new Vector2(transform.position.x + CheckCenters[i].x * 1.29f, transform.position.y + CheckCenters[i].y * 1.29f), radious);
			foreach (Collider2D coll in colls)
			{
				if (coll.gameObject.tag == "Guanglengta" && coll != gameObject)
				{
					GLTinPos[i] = true;
					break;
				}
			}
		}
	}

	public void Shoottrybullet()
	{
		// The attack animation follows whether any zombie-layer collider overlaps the box at
		// checkpoint.
		if (Physics2D.OverlapBox(checkpoint.position, halfsize, 0f, zombies))
		{
			thereisazombie = true;
			anim.SetBool("attack", true);
		}
		else
		{
			thereisazombie = false;
			anim.SetBool("attack", false);
		}
	}
}
