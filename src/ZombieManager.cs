/*
 * Runs the wave-based zombie spawner and the match's on-screen feedback for a Unity scene. Update
 * fades the miss, combo and reward labels every frame. On every tenth frame it spawns at most one
 * zombie once the spawn interval has passed, choosing the type from per-wave rules: a fixed table
 * for waves 0 to 4, then counts that grow each wave. Each spawn helper leaves its new object in
 * newZombie, and Update then adds it to zombieArray and counts it. A wave ends through wavend once
 * all its zombies have spawned and no more than four are counted; wavend raises i and shows the
 * wave banner, which also delays the next spawn. Start resets all of this and is rerun by reset,
 * while gameover freezes time, fills the summary labels and writes top-three records to
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class ZombieManager : MonoBehaviour
{	
	/// <summary>
	/// 血量和分数
	/// </summary>
	public UILabel lablemiss;
	/// <summary>
	/// The miss label and this combo label are set to full alpha elsewhere in this class and faded
	/// by Update; showcombos hides the miss label when a combo appears.
	/// </summary>
	public UILabel lablecombos;
	/// <summary>
	/// Text of the wave banner, set by showwaves and cleared by hidewaves.
	/// </summary>
	public UILabel wave;
	/// <summary>
	/// The labels from fenshuzhi through usedbomb form the game-over summary and are filled only in
	/// gameover; usedbomb receives the hit rate, not a count.
	/// </summary>
	public UILabel fenshuzhi;
	public UILabel headshots;
	public UILabel shadishu;
	public UILabel combos;
	public UILabel wavetext;
	public UILabel usedbomb;
	public UILabel addbomb;
	
	/// <summary>
	/// Reward popups that Update fades by 0.01 alpha per frame once they are above zero.
	/// </summary>
	public UILabel addmoney;
	public UILabel addscores;
	public UILabel addhealth;
	public UILabel nomoney;
	
	public UILabel govermoney;
	public UIPanel b1;//ba a shu zi shu chu lai
	
	/// <summary>
	/// Counts the fixed opening spawns of putongOne; Start does not set it back, so its value
	/// carries over a reset.
	/// </summary>
	private int iOne;
	
	/// <summary>
	/// Five spawn points; point n uses slot n-1 and the path object named "line" plus n, so point 3
	/// pairs zombiepoint[2] with line3.
	/// </summary>
	public Transform[] zombiepoint = new Transform[5];
	/// <summary>
	/// Three spawn areas, used in this class by knife.
	/// </summary>
	public Transform[] nursepoint = new Transform[3];
	
	public Transform target;//zhu jue se
	/// <summary>
	/// Set in Start so other scripts can reach the running instance.
	/// </summary>
	public static ZombieManager self;
	/// <summary>
	/// Zombie1 to Zombie3 are the regular prefabs, Zombie4 the small boss, Zombie5 the one knife
	/// places and Zombie6 the big boss.
	/// </summary>
	public GameObject Zombie1;
	public GameObject Zombie2;
	public GameObject Zombie3;
	public GameObject Zombie4;
	public GameObject Zombie5;
	public GameObject Zombie6;
	
	public GameObject panelgameover;//you xi jie shu 
	public GameObject bigwave;//da bo
	public GameObject combo;
	/// <summary>
	/// Spawn total for the waves after index 4; it starts at 12 and grows by 2 per wave from index
	/// 6.
	/// </summary>
	public int wave6;
    /// <summary>
    /// Raised on each spawn here and zeroed in Start; spawning pauses while it is above
    /// maxZombieNum, and a wave can end only once it is 4 or less.
    /// </summary>
    public static int ZombieNum = 0;//僵尸数量
    /// <summary>
    /// Zero-based wave index; the banner and the summary show i+1, while the records store i.
    /// </summary>
    public static int i = 0;//xian zai de bo
	
	public static int killed = 0;
	public static int hdnum = 0;
	public static int hitrate;
	public static int maxcombos = 0;
	public static bool playerdead;
	/// <summary>
	/// Time of the last spawn, or the current time plus 2 s after showwaves; a spawn needs more
	/// than generateStep seconds past it.
	/// </summary>
	private float preTime;
	/// <summary>
	/// Spawns so far in the current wave, a float compared against int totals; wavend sets it back
	/// to 0.
	/// </summary>
	private float totalZombieNum = 0;//已经生成了僵尸的数量
	private static ArrayList zombie;
	
	//僵尸每次出生的间隔
	private static float generateStep = 1f;
	/// <summary>
	/// Spawn totals for waves 0 to 4, indexed by i.
	/// </summary>
	public static int[] waves = new int[] {6,7,8,9,12};


	/// <summary>
	/// Because the test is ZombieNum &lt;= maxZombieNum, a spawn still happens at 10, so up to 11
	/// are counted before spawning pauses; grows by one per wave from index 6.
	/// </summary>
	private static int maxZombieNum = 10;//僵尸数组大小
	
	/// <summary>
	/// Every spawned zombie is added here so reset and gameover can destroy them together.
	/// </summary>
	public static ArrayList zombieArray;
	
	//小图标
	public UITexture zombieIcon;
	
	private Vector3 zombieForward;
	/// <summary>
	/// Output slot of the spawn helpers; each stores its instance here for Update to add to
	/// zombieArray.
	/// </summary>
	private GameObject newZombie;

	/// <summary>
	/// Per-wave counts of each type; a crawler made inside putong or run is counted under the type
	/// that was asked for.
	/// </summary>
	private int putongnum = 0;
	private int runnum = 0;
	private int knifenum = 0;
	
	//直接把三种类型的僵尸的总数量放到这里
	private int putongmax = 6;
	/// <summary>
	/// Caps on run and putong spawns for the waves after index 4.
	/// </summary>
	private int runmax = 6;
	private int knifemax = 4;
	//有smallboss出现的那一关
	private int smallbossnum = 6;
	
	
	// Use this for initialization
	private void Start()
	{
		// Sets counters and caps back to their starting values; reset calls this again, and
		// generateStep, iOne and nomoney's alpha are not touched here.
		runmax = 6;
		knifemax = 4;
		putongmax = 6;
		smallbossnum = 6;
		maxcombos = 0;
		hdnum = 0;
		playerdead=false;
		//获取自身以便能够在僵尸的脚本获取
		self = this;
		preTime = Time.time;
		zombieArray = new ArrayList();
		killed = 0;

        ZombieNum = 0;
		totalZombieNum = 0;
		maxZombieNum = 10;
		i = 0;
		wave6 = 12;
		
        // Shows "wave1" and moves preTime 2 s ahead, so the first zombie waits about 3 s;
        // hidewaves removes the banner after 2 s.
        showwaves(i + 1);
		Invoke("hidewaves",2);
		
		lablemiss.alpha = 0;
		lablecombos.alpha = 0;
		addbomb.alpha = 0;
		addmoney.alpha = 0;
		addscores.alpha = 0;
		addhealth.alpha = 0;
		
	}
	
	// Update is called once per frame
	private void Update()
	{	
		// Runs every frame, so each fade takes 100 frames from alpha 1 to 0, whatever the frame
		// rate.
		if(lablemiss.alpha>0)
		{
			fadealpham();
		}
		if(lablecombos.alpha>0)
		{
			fadealphac();
		}
		
		if(addbomb.alpha > 0)
		{
			addbomb.alpha -= 0.01f;
		}
		if(addmoney.alpha>0)
		{
			addmoney.alpha-=0.01f;
		}
		if(addscores.alpha>0)
		{
			addscores.alpha-=0.01f;
		}
		if(addhealth.alpha>0)
		{
			addhealth.alpha-=0.01f;
		}
		if(nomoney.alpha>0)
		{
			nomoney.alpha-=0.01f;
		}
		
		//控制在每多少帧执行生成
		if (Time.frameCount % 10 != 0)
			return;
		
		// Spawning is checked only on every tenth frame, so at 60 fps there are at most six
		// chances a second; waves 0 to 4 follow the fixed table.
		if (i <= 4)
		{
			// Wave 0 uses only putongOne.
			if (i == 0 && Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < waves[i])
			{
				putongOne();

				zombieArray.Add(newZombie);
                ZombieNum++;
				totalZombieNum++;
				preTime = Time.time;
			}

			if (i == 1 && Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < waves[i])
			{
				// An even draw picks which type to try first; run is capped at 4 and putong at 3
				// before the other type is used, so after 3 putong spawns a kind 1 draw gives run.
				int kind = Random.Range(0, 2);

				if (kind == 0)
				{
					if (runnum < 4)
					{
						run();
						runnum++;
					}
					else
					{
						putong();
						putongnum++;
					}
				}

				if (kind == 1)
				{
					if (putongnum < 3)
					{
						putong();
						putongnum++;
					}
					else
					{
						run();
						runnum++;
					}
				}

				zombieArray.Add(newZombie);
                ZombieNum++;
				totalZombieNum++;
				preTime = Time.time;
			}

			if (i == 2 && Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < waves[i])
			{
				// Same rule as wave 1, with the putong cap raised to 4.
				int kind = Random.Range(0, 2);

				if (kind == 0)
				{
					if (runnum < 4)
					{
						run();
						runnum++;
					}
					else
					{
						putong();
						putongnum++;
					}
				}

				if (kind == 1)
				{
					if (putongnum < 4)
					{
						putong();
						putongnum++;
					}
					else
					{
						run();
						runnum++;
					}
				}

				zombieArray.Add(newZombie);
                ZombieNum++;
				totalZombieNum++;
				preTime = Time.time;
			}
			
			if (i == 3 && Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < waves[i])
			{
				// With waves[3] = 9, spawns 1 to 8 are mixed and the ninth, at totalZombieNum 8,
				// is the small boss.
				if(totalZombieNum < waves[i] - 1)
				{
				
					// Kind 0 caps putong at 4 and kinds 1 and 2 at 5, so putong is tried first on
					// every draw, with run capped at 4.
					int kind = Random.Range(0, 3);

					if (kind == 0)
					{
						if (putongnum < 4)
						{
							putong();
							putongnum++;
						}
						else if (runnum < 4)
						{
							run();
							runnum++;
						}
					}

					if (kind == 1)
					{
						if (putongnum < 5)
						{
							putong();
							putongnum++;
						}
						else if (runnum < 4)
						{
							run();
							runnum++;
						}
					}

					if (kind == 2)
					{
						if (putongnum < 5)
						{
							putong();
							putongnum++;
						}
						else if (runnum < 4)
						{
							run();
							runnum++;
						}
					}
					
					zombieArray.Add(newZombie);
                	ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;
				}
				else
				{
					smallboss();
					zombieArray.Add(newZombie);
                    ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;
				}
			}
			
			if (i == 4 && Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < waves[i])
			{
				// With waves[4] = 12, the sixth spawn (totalZombieNum 5) is the small boss and the
				// twelfth (11) the big boss; the other ten are mixed.
				if(totalZombieNum == 5)
				{
				
					smallboss();
					zombieArray.Add(newZombie);
                   	ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;
				}
				else if(totalZombieNum == waves[i] - 1)
				{
				
					bigboss();
					zombieArray.Add(newZombie);
                	ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;
				}
				else 
				{
				
					// Kinds 0 and 2 try run first and kind 1 tries putong first, both capped at 5.
					int kind = Random.Range(0, 3);

					if (kind == 0)
					{
						if (runnum < 5)
						{
							run();
							runnum++;
						}
						else if (putongnum < 5)
						{
							putong();
							putongnum++;
						}
					}

					if (kind == 1)
					{
						if (putongnum < 5)
						{
							putong();
							putongnum++;
						}
						else if (runnum < 5)
						{
							run();
							runnum++;
						}
					}

					if (kind == 2)
					{
						if (runnum < 5)
						{
							run();
							runnum++;
						}
						else if (putongnum < 5)
						{
							putong();
							putongnum++;
						}
					}
						zombieArray.Add(newZombie);
                    	ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;
				}
			}

			// The wave ends once all of its spawns have happened and 4 or fewer are still counted,
			// so the next wave can start while up to four are counted.
			if (totalZombieNum == waves[i])
				if(ZombieNum <= 4)
			{
				wavend();
			}
		}
		else if (i > 4)
		{				
			// Same pattern with growing values: the small boss comes when totalZombieNum reaches
			// smallbossnum and the big boss is the last spawn at wave6-1. At i = 5 that gives 12
			// spawns, with the small boss seventh.
			if (Time.time - preTime > generateStep && ZombieNum <= maxZombieNum && totalZombieNum < wave6)
			{
				if(totalZombieNum == smallbossnum)
				{
					smallboss();
						zombieArray.Add(newZombie);
                    	ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;
				}
				else if(totalZombieNum == wave6-1)
				{
					bigboss();
						zombieArray.Add(newZombie);
                    	ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;
				}
				else 
				{
				
					// Kind 0 tries run first; kinds 1 and 2 try putong first, each limited by
					// runmax and putongmax.
					int kind = Random.Range(0, 3);

					if (kind == 0)
					{
						if (runnum < runmax)
						{
							run();
							runnum++;
						}
						else if (putongnum < putongmax)
						{
							putong();
							putongnum++;
						}
					}

					if (kind == 1)
					{
						if (putongnum < putongmax)
						{
							putong();
							putongnum++;
						}
						else if (runnum < runmax)
						{
							run();
							runnum++;
						}
					}

					if (kind == 2)
					{
						if (putongnum < putongmax)
						{
							putong();
							putongnum++;
						}
						else if (runnum < runmax)
						{
							run();
							runnum++;
						}
					}
						zombieArray.Add(newZombie);
                    	ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;
				}
			}
			
			// Same end rule as the fixed waves, against wave6.
			if (totalZombieNum == wave6)
				if(ZombieNum <= 4)
			{
				wavend();
			}
		}
	}//fang fa jie shu
	
	
	/// <summary>
	/// Moves to the next wave: clears the per-wave counts, raises i, shows the banner with the new
	/// one-based number, hides it after 2 s and drops the tracked references.
	/// </summary>
	private void wavend()
	{
		totalZombieNum = 0;
		runnum = 0;
		putongnum = 0;
		knifenum = 0;
		i++;
		Debug.LogError(i);
		showwaves(i + 1);
		Invoke("hidewaves",2);
		// Cut by 0.5 here and clamped to at least 1 below; from its starting 1 it becomes 0.5 and
		// then 1 again, so the spawn interval stays at 1 s.
		generateStep -= 0.5f;
		// The per-wave growth applies only once i is past 5: the fixed table covers waves 0 to 4,
		// and wave 5 uses the starting values (wave6 = 12, smallbossnum = 6).
		if(i>5)
		{
			wave6+=2;
			smallbossnum++;
			knifemax++;
			runmax++;
			putongmax++;
			maxZombieNum++;
		}
		//清空僵尸数组
		zombieArray.Clear();
		//重设步骤
		generateStep = Mathf.Max(1, generateStep);
	}
	
	/// <summary>
	/// Removes a zombie from the tracked list; ArrayList.Remove does nothing when the object is
	/// absent. ZombieNum is left unchanged.
	/// </summary>
	public static void DeleteZombie(GameObject gameObject)
	{
		if (zombieArray.Count > 0)
			zombieArray.Remove(gameObject);
	}
	
	/// <summary>
	/// Destroys every tracked zombie, hides the banner and reruns Start, which builds a new
	/// zombieArray and shows the first wave banner again.
	/// </summary>
	public void reset()
	{
		if(zombieArray!=null)
		{
			foreach(GameObject zombie in zombieArray)
			{
				Destroy(zombie);
			}
			zombieArray.Clear();
		}
		hidewaves();
		Start();
	}
	/// <summary>
	/// Activates the banner with a 1 s bounce from scale 0 to 1 and sets preTime 2 s ahead, so with
	/// generateStep at 1 the next spawn comes no sooner than 3 s later.
	/// </summary>
	public void showwaves(int w)//x da bo di 1 bo 
	{
        bigwave.SetActiveRecursively(true);
		preTime = Time.time+2;
		// Each call adds a new TweenScale; hidewaves destroys the one GetComponent finds.
		TweenScale ts = bigwave.AddComponent<TweenScale>();
		ts.method = UITweener.Method.BounceOut;
		ts.duration = 1;
		ts.from = new Vector3(0,0,0);
		ts.to = new Vector3(1,1,1);		
		wave.text = "wave"+w;
	}
	
	public void hidewaves()//x da bo kong bai
	{
		bigwave.SetActiveRecursively(false);
		Destroy(bigwave.GetComponent<TweenScale>());
		wave.text = string.Empty;
	}
	
	/// <summary>
	/// Ends the match: destroys tracked zombies and sets timeScale to 0, which stops Time.time and
	/// so the spawner's timing. It then fills the summary labels, saves money and bombs, and
	/// updates the records.
	/// </summary>
	public void gameover()
	{
		foreach(GameObject zombie in zombieArray)
		{
			Destroy(zombie);
		}
		zombieArray.Clear();
		PlayerHealth.hitEffectTime = 0;
		Time.timeScale = 0;
		DragCross.pause=true;

		
		govermoney.text = string.Empty + playerstate.jinqian;
		shadishu.text = string .Empty + killed;
		headshots.text = string .Empty + hdnum;
		// A streak still running at game over counts toward the best combo too.
		if(playerstate.combos>maxcombos){
			maxcombos = playerstate.combos;
		}
		combos.text = string.Empty + maxcombos;
		if(playerstate.useedzidan==0)
		{
			hitrate = 0;
			usedbomb.text = "0";
		}
		else
		{
			// With 37 hits out of 50 shots this gives 74; the int cast truncates, so 2 of 3 gives
			// 66.
			hitrate = (int)((float)playerstate.mingzhong/playerstate.useedzidan*100f);
			usedbomb.text = string.Empty + hitrate + "%";
		}
		wavetext.text = string.Empty + (i+1);
		fenshuzhi.text = string.Empty + playerstate.fenshu;
		
		PlayerPrefs.SetInt("jinqian",playerstate.jinqian);
		PlayerPrefs.SetInt("bomb",playerstate.bombleft);
		panelgameover.gameObject.SetActiveRecursively(true);
		b1.gameObject.SetActiveRecursively(false);
		// Called last because it reads the hitrate computed above.
		paihangbang();
	}
	
	/// <summary>
	/// Shows the current streak and hides the miss label, then bounces the combo object up 30 units
	/// over 1 s; when the tween finishes it calls hideself on combo itself.
	/// </summary>
	public void showcombos()
	{
		lablemiss.alpha = 0;
		lablecombos.alpha = 1;
		lablecombos.text = "combos" + playerstate.combos;		
		combo.SetActiveRecursively(true);
		TweenPosition tp = combo.AddComponent<TweenPosition>();
		tp.method = UITweener.Method.BounceIn;
		tp.from = new Vector3(211.3815f,0,0);
		tp.to = new Vector3(211.3815f,30,0);
		tp.duration = 1;
		tp.eventReceiver = combo;
		tp.callWhenFinished = "hideself";
	}
	
	/// <summary>
	/// Banks the streak into maxcombos before zeroing it, then shows the miss label at full alpha
	/// for Update to fade.
	/// </summary>
	public void ShowMiss()
	{
		if(playerstate.combos>maxcombos){
			maxcombos = playerstate.combos;
		}
		playerstate.combos = 0;
		lablemiss.alpha=1;
	}
	
	
	
	/// <summary>
	/// Called by Update while the label is visible; at 0.01 per call it clears in 100 frames.
	/// </summary>
	void fadealphac()
	{
		lablecombos.alpha-=0.01f;
	}
	
	void fadealpham()
	{
		lablemiss.alpha-=0.01f;
	}
	
	private void daojureset()
	{
	}
	
	/// <summary>
	/// Wave 0 spawner. The first two spawns are always Zombie1 at zombiepoint[1] on line2. After
	/// that the prefab is one of three with equal odds, and the point is drawn from 1 to 5, since
	/// the int upper bound of Random.Range is exclusive.
	/// </summary>
	private void putongOne()
	{
		if(iOne<2)
		{
			newZombie = (GameObject)Instantiate(Zombie1, zombiepoint[1].position, Zombie1.transform.rotation);
				newZombie.GetComponent<ZombieMovement>().line = GameObject.Find("line2");
				newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
				newZombie.GetComponent<ZombieMovement>().walkName = "walk";
			newZombie.SetActive(true);
			iOne++;
		}
		else
		{
			int appear = Random.Range(0, 3);
				if (appear == 0)
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie1, zombiepoint[point - 1].position, Zombie1.transform.rotation);
					string name = "line" + point;
					
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				else if (appear == 1)
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie2, zombiepoint[point - 1].position, Zombie2.transform.rotation);
						string name = "line" + point;
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				else
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie3, zombiepoint[point - 1].position, Zombie3.transform.rotation);
					string name = "line" + point;
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				newZombie.SetActive(true);
		}
	}
	
	/// <summary>
	/// A one-in-three draw makes a crawler; otherwise a walker is made at footStep 3.5 with the
	/// walk animation, as in putongOne's random branch.
	/// </summary>
	private void putong()
	{
		int kind = Random.Range(0,3);//putong diao luo or new lai
		if(kind==0)
		{
			crawl();
		}
		else
		{
			int appear = Random.Range(0, 3);
				if (appear == 0)
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie1, zombiepoint[point - 1].position, Zombie1.transform.rotation);
					string name = "line" + point;
					
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				else if (appear == 1)
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie2, zombiepoint[point - 1].position, Zombie2.transform.rotation);
						string name = "line" + point;
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				else
				{
					int point = Random.Range(1, 6);
					newZombie = (GameObject)Instantiate(Zombie3, zombiepoint[point - 1].position, Zombie3.transform.rotation);
					string name = "line" + point;
					newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
						newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
						newZombie.GetComponent<ZombieMovement>().walkName = "walk";
				}
				newZombie.SetActive(true);
		}
		
	}

	/// <summary>
	/// Same draw as putong, but the upright zombie gets footStep 6 and the run animation.
	/// </summary>
	private void run()
	{
		int kind = Random.Range(0,3);//putong diao luo or new lai
		if(kind==0)
		{
			crawl();
		}
		else
		{		
		int appear = Random.Range(0,3);
			if(appear == 0)
			{
				int point = Random.Range(1,6);
				newZombie = (GameObject)Instantiate(Zombie1,zombiepoint[point - 1].position,Zombie1.transform.rotation);
				string name = "line" + point;
				
				newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
					newZombie.GetComponent<ZombieMovement>().footStep = 6;
					newZombie.GetComponent<ZombieMovement>().walkName = "run";
			}
			else if(appear == 1)
			{
				int point = Random.Range(1, 6);
				newZombie = (GameObject)Instantiate(Zombie2, zombiepoint[point - 1].position, Zombie2.transform.rotation);
					string name = "line" + point;
				newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
					newZombie.GetComponent<ZombieMovement>().footStep = 6;
					newZombie.GetComponent<ZombieMovement>().walkName = "run";
			}
			else
			{
				int point = Random.Range(1,6);
				newZombie = (GameObject)Instantiate(Zombie3,zombiepoint[point - 1].position,Zombie3.transform.rotation);
				string name = "line" + point;
				newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
					newZombie.GetComponent<ZombieMovement>().footStep = 6;
					newZombie.GetComponent<ZombieMovement>().walkName = "run";
			}
			newZombie.SetActive(true);
		}
	}

	/// <summary>
	/// Crawlers move at footStep 2.5 and have their CharacterController center lowered for the
	/// crawling pose. Their attack distance is 0.5 shorter than the prefab's, and they are flagged
	/// to die with the falldead animation.
	/// </summary>
	private void crawl()
	{
		int appear = Random.Range(0,3);
		if(appear == 0)
		{
			int point = Random.Range(1,6);
			newZombie = (GameObject)Instantiate(Zombie1,zombiepoint[point - 1].position,Zombie1.transform.rotation);
			string name = "line" + point;
			
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
				newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
				newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			newZombie.GetComponent<CharacterController>().center = new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis -= 0.5f;
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling = true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname = "falldead";
		}
		else if(appear == 1)
		{
			int point = Random.Range(1, 6);
			newZombie = (GameObject)Instantiate(Zombie2, zombiepoint[point - 1].position, Zombie2.transform.rotation);
				string name = "line" + point;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
				newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
				newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			newZombie.GetComponent<CharacterController>().center = new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis -= 0.5f;
			
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling = true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname = "falldead";
		}
		else
		{
			int point = Random.Range(1,6);
			newZombie = (GameObject)Instantiate(Zombie3,zombiepoint[point - 1].position,Zombie3.transform.rotation);
			string name = "line" + point;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
				newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
				newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			newZombie.GetComponent<CharacterController>().center = new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis -= 0.5f;
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling = true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname = "falldead";
		}
		newZombie.SetActive(true);
	}

	/// <summary>
	/// Places Zombie5 near one of the three nursepoints, offset by up to 0.3 on x and 0.5 on z,
	/// with a yaw from the int overload of Random.Range, so 10 to 39 degrees.
	/// </summary>
	private void knife()
	{
		int point = Random.Range(1,4);
		newZombie = (GameObject)Instantiate(Zombie5,nursepoint[point - 1].position+new Vector3(Random.Range(-0.3f,0.3f),0,Random.Range(-0.5f,0.5f)),Quaternion.Euler(0,Random.Range(10,40),0));
		newZombie.SetActive(true);
	}
	
	/// <summary>
	/// Zombie4 on a random line at footStep 3 with its attack distance set to 7; its walk animation
	/// is left as the prefab has it.
	/// </summary>
	private void smallboss()
	{
		int point = Random.Range(1, 6);
		newZombie = (GameObject)Instantiate(Zombie4, zombiepoint[point-1].position, Zombie4.transform.rotation);
		string name = "line" + point;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
			newZombie.GetComponent<ZombieMovement>().footStep = 3;
		newZombie.GetComponent<ZombieMovement>().attackdis = 7;
		newZombie.SetActive(true);
	}

	/// <summary>
	/// Zombie6 on a random line at footStep 2 with its attack distance set to 6.
	/// </summary>
	private void bigboss()
	{
		int point = Random.Range(1,6);
		newZombie = (GameObject)Instantiate(Zombie6,zombiepoint[point-1].position,Zombie6.transform.rotation);
		string name = "line"+point;
		newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(name);
		newZombie.GetComponent<ZombieMovement>().footStep = 2f;
		newZombie.GetComponent<ZombieMovement>().attackdis = 6;
		newZombie.SetActive(true);
	}

	/// <summary>
	/// Keeps a top-three list in PlayerPrefs for score, kills, wave and hit rate, plus the latest
	/// value of each. A value above slot 1 shifts slots 1 and 2 down, one above slot 2 shifts slot
	/// 2 down, and one above slot 3 replaces it. For example, records of 500, 300 and 100 with a
	/// new score of 400 become 500, 400, 300. The comparisons are strict, so ties and zero never
	/// enter a slot.
	/// </summary>
	private void paihangbang()
	{
		if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax1",0))//fenshu z zuishang
		{
			PlayerPrefs.SetInt("fenshumax3",PlayerPrefs.GetInt("fenshumax2",0));
			PlayerPrefs.SetInt("fenshumax2",PlayerPrefs.GetInt("fenshumax1",0));
			PlayerPrefs.SetInt("fenshumax1",playerstate.fenshu);
		}
		else if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax2",0))//fenshu 2 si
		{
			PlayerPrefs.SetInt("fenshumax3",PlayerPrefs.GetInt("fenshumax2",0));
			PlayerPrefs.SetInt("fenshumax2",playerstate.fenshu);
		}
		else if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax3",0))//fenshu 3 san
		{
			PlayerPrefs.SetInt("fenshumax3",playerstate.fenshu);
		}
		PlayerPrefs.SetInt("fenshulast",playerstate.fenshu);
		
		if(killed>PlayerPrefs.GetInt("killedmax1",0))
		{
			PlayerPrefs.SetInt("killedmax3",PlayerPrefs.GetInt("killedmax2",0));
			PlayerPrefs.SetInt("killedmax2",PlayerPrefs.GetInt("killedmax1",0));
			PlayerPrefs.SetInt("killedmax1",killed);
		}
		else if(killed>PlayerPrefs.GetInt("killedmax2",0))
		{
			PlayerPrefs.SetInt("killedmax3",PlayerPrefs.GetInt("killedmax2",0));
			PlayerPrefs.SetInt("killedmax2",killed);
		}
		else if(killed>PlayerPrefs.GetInt("killedmax3",0))
		{
			PlayerPrefs.SetInt("killedmax3",killed);
		}
		PlayerPrefs.SetInt("killedlast",killed);
		
		// The wave record stores the zero-based i, one less than the number shown in the summary.
		if(i>PlayerPrefs.GetInt("wavemax1",0))
		{
			PlayerPrefs.SetInt("wavemax3",PlayerPrefs.GetInt("wavemax2",0));
			PlayerPrefs.SetInt("wavemax2",PlayerPrefs.GetInt("wavemax1",0));
			PlayerPrefs.SetInt("wavemax1",i);
		}
		else if(i>PlayerPrefs.GetInt("wavemax2",0))
		{
			PlayerPrefs.SetInt("wavemax3",PlayerPrefs.GetInt("wavemax2",0));
			PlayerPrefs.SetInt("wavemax2",i);
		}
		else if(i>PlayerPrefs.GetInt("wavemax3",0))
		{
			PlayerPrefs.SetInt("wavemax3",i);
		}
		PlayerPrefs.SetInt("wavelast",i);
		
		if(hitrate>PlayerPrefs.GetInt("rate1",0))
		{
			PlayerPrefs.SetInt("rate3",PlayerPrefs.GetInt("rate2",0));
			PlayerPrefs.SetInt("rate2",PlayerPrefs.GetInt("rate1",0));
			PlayerPrefs.SetInt("rate1",hitrate);
		}
		else if(hitrate>PlayerPrefs.GetInt("rate2",0))
		{
			PlayerPrefs.SetInt("rate3",PlayerPrefs.GetInt("rate2",0));
			PlayerPrefs.SetInt("rate2",hitrate);
		}
		else if(hitrate>PlayerPrefs.GetInt("rate3",0))
		{
			PlayerPrefs.SetInt("rate3",hitrate);
		}
		PlayerPrefs.SetInt("ratelast",hitrate);
	}
	
	private void moregame()
	{
		
	}

	private void OnGUI()
	{
	}
}
