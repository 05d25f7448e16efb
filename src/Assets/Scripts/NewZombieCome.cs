/*
 * Runs a level's zombie waves. Each frame, Update reads the live zombie count from the
 * ZombieeatPool. It starts the next wave when that wave's interval in times has passed or the
 * field has been cleared. A wave is spawned either by a weighted draw against a point budget
 * (ChooseZombiesToCome) or from fixed row and prefab tables, and extra per-wave prefabs are added
 * on top. CheckNoInScene shares presentWave, lastWaveTime and checkNoZombies with Update and can
 * pull a wave forward while activating yidabo. After the last wave, CheckWin polls every 5 seconds
 * until no zombies remain.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//此脚本用于控制关卡中僵尸的出没，及其他相关内容。

public class NewZombieCome : MonoBehaviour
{
//用编辑器调节的参数
public GameObject[] zombieKinds=new GameObject[10];//0-9的阈值为僵尸的序号，需与僵尸的weight及point一一对应
/// <summary>
/// Only kinds before the first one whose point exceeds the remaining budget are drawn, so points
/// should rise with the index for every affordable kind to take part.
/// </summary>
public int[] zombiePoint=new int[10];//僵尸阈值，数值越大代表这种僵尸越贵（忽略阈值10-14之间的随机变化）
public int[] zombieWeight =new int[10];//等权重，数值越大出现额概率越大（忽略阈值10-14之间的随机变化）
public Transform[] lines;//5行transform
public int superkind;//超级版的场场中能出现的最高级的僵尸（仅在无尽和高级挑战中激活）
public int hassuperwave;//超级版出现波数=本值+1
public int superweight1;//最高级僵尸权重=原本+本值
public int superweight2;//次级僵尸权重=原本+本值
public int superweight3;//第三级僵尸权重=原本+本值

/// <summary>
/// Each entry is the number of seconds after the previous wave before wave ta starts. The first
/// entry above 100 ends the level, and its index becomes maxWave.
/// </summary>
public int[] times=new int[100];//波间间隔
public int zombieNumber;//关卡中的僵尸数量
public int countZombieNumber;
public int[] wavePoint =new int[100];//每波的僵尸阈值
public int presentWave;//当前进行的波数
public int maxWave;//总波数（仅在脚本里自动设定，不可手动设定）
public int firstWave;//第一次一大波开始的波数
public int secondWave;//二次
public int thirdWave;//三次
public int lastWave;//最后一波的波数
/// <summary>
/// A value of -1 means the game has not started. Update's wave logic runs only once this is above
/// 0.
/// </summary>
private float lastWaveTime=-1;//上一个波次完结的时间
 private int thisTimeWavePoint;//临时变量，本波次中尸潮的阈值
 private int thistimeMaxZombie;//临时变量，本波次中最高级别的僵尸
 private int thistimeWeights;//临时变量，本波次中各个僵尸被抽中的随机权重
 private int thistimerandom;//临时变量，本波次中各个僵尸的随机值
 private int thistimeLine;//临时变量，僵尸第几行出现
private int checkgoonce;//临时变量
private bool checkNoZombies=false;//临时变量，场内是否检测到没有僵尸
private bool iscomingZombies=false;//临时变量，判断这一轮中有没有已经进行过僵尸生成的过程
private bool canCheckno=true;//临时变量，是否可以抗灭一大波的检测
private bool hassetspeed1=false;
private bool hassetspeed2=false;
public int zombieNumbersInScene;//临时变量

private 全局代码 wholescp;
public GameObject yidabo;//抗灭一大波预告（第一次）的GameObject
public GameObject zuihouyibo;//第二次一大波预告
public GameObject Win;
public GameObject NewProgressobj;
private Animator newProgressanim;//新进度条的预制体
private NewProcess newProgressscp;//新进度条的脚本

bool showfirst=false;
bool showsecond=false;
bool showthird=false;
bool showlast=false;

private ZombieeatPool thisscenepool;//关卡内置的尸群池
private bool startcheckwin=false;//临时变量，是否开始检查是否胜利了
private GameObject[] zombiesforeach;

public int DeterminedWave;//出现固定僵尸的波数
public int[] dtmRow0;
public int[] dtmRow1;
public int[] dtmRow2;
public int[] dtmRow3;
public int[] dtmRow4;
public int[] dtmRow5;

public int[] dtmRow6;

public int[] dtmRow7;
public GameObject[] dtmZB0;
public GameObject[] dtmZB1;
public GameObject[] dtmZB2;
public GameObject[] dtmZB3;
public GameObject[] dtmZB4;
public GameObject[] dtmZB5;
public GameObject[] dtmZB6;

public GameObject[] dtmZB7;
public int[] CerternWave;//指定特定僵尸的
public GameObject[] CerternWavezombie;
//特殊僵尸
public int[] SpecialZombieWave;
public GameObject[] SpecialZombieKind;

private void Start()
{
	wholescp=GameObject.Find("全局代码").GetComponent<全局代码>();
	canCheckno=true;
	newProgressanim=NewProgressobj.GetComponent<Animator>();
	newProgressscp=NewProgressobj.GetComponent<NewProcess>();

	for(int ta=0;ta<times.Length;ta++)
	{
		if(times[ta]>100)
		{
			// For example, times = {20,30,25,999} gives maxWave = 3. If no entry exceeds 100, the
			// inspector value is kept.
			maxWave=ta;
			break;
		}
	}//计算最大波数
	thisscenepool=GameObject.Find("ZombieeatPool").GetComponent<ZombieeatPool>();
	// If superkind is set but no boost wave is given, the weight boost starts at firstWave.
	if(superkind>0&&hassuperwave==0)
	{
	hassuperwave=firstWave;
	}
}

private void Update()
{
	zombieNumber=thisscenepool.ZombieNumbersInScene;
   	// lastWaveTime is set once at game start, so wave 0 waits times[0] seconds.
   	if(wholescp.gamestart&&lastWaveTime<=0)
	{
	    lastWaveTime=Time.time;//开始游戏后记录当前时间
    }
	    Hassuper();
   	 	CheckNoInScene();//检测是否上个波次杀光了
	if(lastWaveTime>0&&presentWave<maxWave)
	{
    	if(Time.time>(lastWaveTime+times[presentWave])||checkNoZombies)
    	{
    	// iscomingZombies blocks another spawn until ResetIsComing clears it one second later.
    	if(!iscomingZombies)
		{ 
			if(presentWave==0&&NewProgressobj.activeSelf==false)
			{
				NewProgressobj.SetActive(true);//新的进度条
			}
			if(presentWave<wavePoint.Length)
	   		 	{ 
					
       				// With DeterminedWave = 2, waves 0 to 2 use the fixed tables and wave 3 onward
       				// uses the random draw. A value of 0 makes every wave random.
       				if(DeterminedWave==0||DeterminedWave<presentWave)
						{
							ChooseZombiesToCome(presentWave);
							for(int tb=0;tb<CerternWave.Length;tb++)	
							{
								if(CerternWave.Length!=0&&presentWave==CerternWave[tb])
								{
									ComeCerternWaveZombie(CerternWavezombie[tb]);//补放特定的僵尸
								}
							}
							for(int tb=0;tb<SpecialZombieWave.Length;tb++)
							{
								if(SpecialZombieKind.Length!=0&&presentWave==SpecialZombieWave[tb])
								{
									ComeSpecialZombie(SpecialZombieKind[tb]);//补放特殊僵尸
								}
							}	
							lastWaveTime=Time.time;//记录此时时间
				            AnimGoOnce(presentWave);//进度条前进
							presentWave+=1;
       						checkNoZombies=false;

						}
						else
						{
							ComeDeterminedZombies(presentWave);
							lastWaveTime=Time.time;//记录此时时间
				            AnimGoOnce(presentWave);//进度条前进
							presentWave+=1;
       						checkNoZombies=false;
						}
				}//生成本轮尸群

						iscomingZombies=true;
						Invoke("ResetIsComing",1f);
						}	//生成僵尸的过程
			}
		}
		// This runs every frame while presentWave matches, so the show methods are queued many
		// times. Their flags let only the first call take effect.
		if(presentWave==firstWave)
		{
			Invoke("showFirstyidabo",15f);
		}
		if(presentWave==secondWave)
		{
			Invoke("showSecondyidabo",15f);
		}
		if(presentWave==thirdWave)
		{
			Invoke("showThirdyidabo",15f);
		}
		if(presentWave==lastWave)
		{
			Invoke("showZuihouyibo",20f);
		}//播放一大波预告
	// The flag starts the self-rescheduling CheckWin chain only once.
	if(presentWave>=maxWave&&startcheckwin==false)
	{
		startcheckwin=true;
		CheckWin();
	}//启动检测是否胜利的脚本


	if(presentWave==(firstWave+1)&&!hassetspeed1)//加速第一次一大波
	{
		hassetspeed1=true;
	   newProgressanim.SetBool("firstflag",true);
	   newProgressanim.speed=1;
    }
	if(presentWave==(secondWave+1)&&!hassetspeed2)
	{
		hassetspeed2=true;
	   newProgressanim.SetBool("secondflag",true);
	   newProgressanim.speed=1;
	}
}


public void CheckNoInScene()
{//检测是否场内没有僵尸了，以快速开始下一轮
	// canCheckno stays false for 5 seconds after an early trigger, until CheckNoFive resets it.
	if(canCheckno)
	{
	// Only an empty field sets the flag. A nonzero count never clears it; only a wave start or an
	// early trigger does.
	if(zombieNumber==0)
	{
	checkNoZombies=true;
	}
	
	if(presentWave==0)
	{
	checkNoZombies=false;
	}

	// Moving lastWaveTime back 15 seconds shortens the wait. If times[presentWave] = 30, the wave
	// comes within 15 seconds, or earlier if the field is still empty once CheckNoFive re-enables
	// the check.
	if(presentWave==firstWave&&showfirst==false&&checkNoZombies==true&&Time.time<lastWaveTime+15)//抗灭一大波
	{//如果尸潮下一波来，但场内怪被杀光了，开启抗灭一大波
		showfirst=true;
		lastWaveTime=Time.time-15;
		yidabo.SetActive(true);
		checkNoZombies=false;
		canCheckno=false;
		Invoke("CheckNoFive",5f);
		//开启抗灭一大波呼唤的Invoke，15s内只能呼唤一次，多次呼唤无效
		if(lastWave==firstWave)
		{
			Invoke("showZuihouyibo",5f);
		}
	}

	if(presentWave==secondWave&&showsecond==false&&checkNoZombies==true&&Time.time<lastWaveTime+15)
	{
		showsecond=true;
		lastWaveTime=Time.time-15;
		yidabo.SetActive(true);
		checkNoZombies=false;
		canCheckno=false;
		Invoke("CheckNoFive",5f);
		if(lastWave==secondWave)
		{
			Invoke("showZuihouyibo",5f);
		}
	}
	if(presentWave==thirdWave&&showthird==false&&checkNoZombies==true&&Time.time<lastWaveTime+15)
	{
		showthird=true;
		lastWaveTime=Time.time-15;
		yidabo.SetActive(true);
		checkNoZombies=false;
		canCheckno=false;
		Invoke("CheckNoFive",5f);
		if(lastWave==thirdWave)
		{
			Invoke("showZuihouyibo",5f);
		}
	}
	}
}

public void ChooseZombiesToCome(int thiswave)
{
thisTimeWavePoint=wavePoint[thiswave];
		do
			{ 
				//先根据阈值和权重确定是哪种僵尸
				thistimeWeights=0;
				// This sums the weights of the affordable prefix and records its last index in
				// thistimeMaxZombie.
				for(int ia=0;ia<zombieKinds.Length;ia++)
				{//确定这一波中存在的僵尸
					if(thisTimeWavePoint<zombiePoint[ia])
					{
						break;
					}
						thistimeMaxZombie=ia;
						thistimeWeights+=zombieWeight[ia];				
				}
				// A zero total means nothing affordable can be drawn, so the loop exits.
				if(thistimeWeights==0)
					{
						break;
					}
				//用最大的僵尸作为模板，来进行下一步，确定中的僵尸
				thistimerandom=Random.Range(0,thistimeWeights);
					for(int ib=0;ib<=thistimeMaxZombie;ib++)
					{
						if(ib>zombieKinds.Length)
						{
							thistimeWeights=0;
							break;
						}
						thistimerandom-=zombieWeight[ib];
						if(thistimerandom<0)
						{
							thistimeLine=Random.Range(0,lines.Length);
							// Each spawn costs twice its point. With a budget of 10 and only a
							// kind costing 2 affordable, three spawn (10→6→2→-2).
							thisTimeWavePoint-=zombiePoint[ib];
							thisTimeWavePoint-=zombiePoint[ib];//在这种僵尸的基础上再扣一次阈值，保证在这轮随机次数中纸盒（连丧尸都不能出现）的出现次数占比过高
							// The x position is randomized between 5.9 and 6.7, and y comes from
							// the chosen line.
							Instantiate(zombieKinds[ib],new Vector3(5.9f+Random.Range(0,0.8f),lines[thistimeLine].position.y,0),Quaternion.identity);
							break;
						}
					}
			}
			while (thisTimeWavePoint>=zombiePoint[0]);//只要本轮剩余的阈值不低于最弱僵尸，就重复一次	
}



/// <summary>
/// Each show method activates its object at most once per level, whichever path calls it first.
/// </summary>
public void showFirstyidabo()
{
	if(showfirst==false)
	{
		yidabo.SetActive(true);
		showfirst=true;
	}
}
public void showSecondyidabo()
{
	if(showsecond==false)
	{
		yidabo.SetActive(true);
		showsecond=true;
	}
}
public void showThirdyidabo()
{
	if(showthird==false)
	{
		yidabo.SetActive(true);
		showthird=true;
	}
}
public void showZuihouyibo()
{
	if(showlast==false)
	{
		zuihouyibo.SetActive(true);
		showlast=true;
	}
}

public void ResetIsComing()
{//重置iscomingzombie
	iscomingZombies=false;
}

/// <summary>
/// This recounts by layer scan and reschedules itself every 5 seconds with no stop, even after Win
/// is shown.
/// </summary>
public void CheckWin()
{
	countZombieNumberInScene();
	if(zombieNumber==0)
	{
    	Win.SetActive(true);
	}
	Invoke("CheckWin",5f);
}
public void CheckNoFive()
{//重置一大波预告检测开关
	canCheckno=true;
}

public void AnimGoOnce(int whole)
{//此函数用于在进入新的一波时添加一个进度条
   // With firstWave = 4 and secondWave = 9, waves 0 to 5 pass 4, waves 6 to 8 pass 5, and wave 9
   // onward passes its own number.
   if(whole<=(firstWave+1))
   {
   whole=firstWave;
   }
   if(whole>firstWave&&whole<secondWave)
   {
	   whole=secondWave-firstWave;
   }
   	if(newProgressscp!=null)
	{
    	newProgressscp.GoOnce(whole);
	}
	else
	{
		// The component is fetched again if the cached reference is null.
		newProgressscp=NewProgressobj.GetComponent<NewProcess>();
    	newProgressscp.GoOnce(whole);
	}
	
	
	
}

public void Hassuper()
{
	// The boost applies once: after it, the last weight is nonzero and the check fails. This needs
	// at least three entries in zombieWeight.
	if(superweight1!=0&&presentWave==hassuperwave&&superkind>0&&zombieWeight[zombieWeight.Length-1]==0)
	{
		zombieWeight[zombieWeight.Length-1]+=superweight1;
		zombieWeight[zombieWeight.Length-2]+=superweight2;
		zombieWeight[zombieWeight.Length-3]+=superweight3;
	}
}

public void countZombieNumberInScene()
{
countZombieNumber=0;
// This returns only active objects. The result is compared with the pool's count, mismatching
// objects are logged, and the scan count wins until Update reads the pool again.
zombiesforeach=GameObject.FindObjectsOfType<GameObject>();
foreach(GameObject g in zombiesforeach)
{
if(g.layer==LayerMask.NameToLayer("zombies"))
{
countZombieNumber+=1;
}
}

if(countZombieNumber!=zombieNumber)
{
	Debug.Log("hasbugs");
	foreach(GameObject g in zombiesforeach)
{
if(g.layer==LayerMask.NameToLayer("zombies"))
{
Debug.Log(g.name);
}
}
}
	
zombieNumber=countZombieNumber;
}
public void ComeDeterminedZombies(int wave)//生成固定僵尸
{
    // Only waves 0 to 7 have tables; any other wave spawns nothing here.
    switch (wave)
    {
       case 0:
       ComeDeterminedZombieonce(dtmRow0,dtmZB0);
       break;
       case 1:
       ComeDeterminedZombieonce(dtmRow1,dtmZB1);
       break;
       case 2:
       ComeDeterminedZombieonce(dtmRow2,dtmZB2);
       break;
       case 3:
       ComeDeterminedZombieonce(dtmRow3,dtmZB3);
       break;
       case 4:
       ComeDeterminedZombieonce(dtmRow4,dtmZB4);
       break;
       case 5:
       ComeDeterminedZombieonce(dtmRow5,dtmZB5);
       break;
       case 6:
       ComeDeterminedZombieonce(dtmRow6,dtmZB6);
       break;
       case 7:
       ComeDeterminedZombieonce(dtmRow7,dtmZB7);
       break;
        default:
        break;
    }
}
public void ComeDeterminedZombieonce(int[] row,GameObject[] dtmdZB)
{
	    for(int t0=0;t0<row.Length;t0++)
        {
        if(row[t0]==10)//如果行列阵里面有10的话，就新生成个随机行号
        {
            // The chosen row is written back into the array, so later calls reuse it.
            row[t0]=Random.Range(0,lines.Length);
        }
        // Row and prefab arrays are paired by index, and null prefabs are skipped.
        if(dtmdZB[t0]!=null)
        {
        Instantiate(dtmdZB[t0],lines[row[t0]].position,Quaternion.identity);
        }
        }
}

public void ComeCerternWaveZombie(GameObject thisCerternZombie)
{
	// One copy spawns at each line's position.
	for(int k0=0;k0<lines.Length;k0++)
        {
        Instantiate(thisCerternZombie,lines[k0].position,Quaternion.identity);
        }
}

public void ComeSpecialZombie(GameObject thisCerternZombie)
{
  // One copy spawns at the position of a randomly chosen line.
  Instantiate(thisCerternZombie,lines[Random.Range(0,lines.Length)].position,Quaternion.identity);
}
}
