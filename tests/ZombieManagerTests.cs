/*
 * Tests ZombieManager on the scene that Scene.Load builds in code. Each test starts from a cleared
 * engine (time, timeScale, PlayerPrefs and the random seed) and puts a Spawn component on every
 * zombie prefab. It then plays frames of 1/30 s of game time or calls the manager's methods
 * directly, and checks labels, statics and PlayerPrefs. Spawn's Start runs on each clone's first
 * frame, so spawned and times list the spawns in the order they appear. When kill is set, the
 * clone is shot down in that same frame through Player.Hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ZombieManagerTests
{
	// On each prefab: records each spawn as it appears and, while kill is on, has the player take
	// it down at once, so that the waves roll on.
	class Spawn : MonoBehaviour
	{
		/// <summary>
		/// Runs on a clone, not on the prefab, because Scene keeps prefabs inactive; Instantiate
		/// copies this component onto each clone with MemberwiseClone.
		/// </summary>
		void Start()
		{
			spawned.Add(gameObject);
			times.Add(Time.time);
			// Hit lowers ZombieNum, adds to killed, stops tracking the clone and removes it from
			// the scene within its first frame, which lets the tests that set kill reach later
			// waves.
			if (kill)
				Player.Hit(ZombieManager.self, gameObject);
		}
	}

	/// <summary>
	/// Static because every clone's Spawn writes to them, so the constructor clears them before
	/// each test.
	/// </summary>
	static readonly List<GameObject> spawned = new List<GameObject>();
	static readonly List<float> times = new List<float>();
	static bool kill;
	readonly ZombieManager manager;

	public ZombieManagerTests()
	{
		spawned.Clear();
		times.Clear();
		kill = false;
		manager = Scene.Load();
		foreach (GameObject prefab in new[] { manager.Zombie1, manager.Zombie2, manager.Zombie3, manager.Zombie4, manager.Zombie5, manager.Zombie6 })
			prefab.AddComponent<Spawn>();
	}

	static void Play(float seconds)
	{
		// Each frame adds 1/30 s times timeScale to Time.time, so after gameover sets timeScale to
		// 0 these frames leave the clock where it is.
		for (int frame = 0; frame < seconds * 30; frame++)
			Engine.Frame(1 / 30f);
	}

	// Names a zombie so that GameObject.Find tells whether it is still in the scene.
	static string Tag(GameObject zombie, string name) => zombie.name = name;

	[Fact]
	public void StartResetsCountersShowsWave1AndHidesItAfterTwoSeconds()
	{
		// Nonzero values, so the asserts below show that the first frame's Start puts both back to
		// 0.
		ZombieManager.killed = 7;
		ZombieManager.ZombieNum = 3;
		Play(1 / 30f);
		Assert.Equal(0, ZombieManager.killed);
		Assert.Equal(0, ZombieManager.ZombieNum);
		Assert.Equal("wave1", manager.wave.text);
		Assert.True(manager.bigwave.activeSelf);
		Assert.Equal(UITweener.Method.BounceOut, manager.bigwave.GetComponent<TweenScale>().method);
		Assert.All(new[] { manager.lablemiss, manager.lablecombos, manager.addbomb, manager.addmoney, manager.addscores, manager.addhealth }, label => Assert.Equal(0, label.alpha));
		// The banner is checked just before and just after two seconds: still shown at about 1.93
		// s, then hidden with its TweenScale removed by about 2.13 s.
		Play(1.9f);
		Assert.True(manager.bigwave.activeSelf);
		Play(0.2f);
		Assert.False(manager.bigwave.activeSelf);
		Assert.Null(manager.bigwave.GetComponent<TweenScale>());
		Assert.Equal(string.Empty, manager.wave.text);
		// At about 3 s of game time nothing has spawned yet.
		Play(0.9f);
		Assert.Empty(spawned);
	}

	[Fact]
	public void UpdateFadesEachPopupWhileAboveZero()
	{
		Play(1 / 30f);
		UILabel[] popups = { manager.lablemiss, manager.lablecombos, manager.addbomb, manager.addmoney, manager.addscores, manager.addhealth, manager.nomoney };
		foreach (UILabel popup in popups)
			popup.alpha = 0.5f;
		manager.addmoney.alpha = 0;
		Play(1 / 30f);
		// A drop from 0.5 to 0.49 is 0.01 in one frame; addmoney, already at 0, stays at 0 instead
		// of going below.
		Assert.All(popups.Where(popup => popup != manager.addmoney), popup => Assert.Equal(0.49f, popup.alpha, 4));
		Assert.Equal(0, manager.addmoney.alpha);
	}

	[Fact]
	public void Wave1SpawnsSixWalkersAtLeastASecondApartTheFirstTwoOnLine2()
	{
		Play(20);
		Assert.Equal(6, spawned.Count);
		Assert.Equal(6, ZombieManager.ZombieNum);
		Assert.Equal(spawned, ZombieManager.zombieArray.Cast<GameObject>());
		// Consecutive spawn times must be more than one second apart, with 1e-4 s allowed for
		// float error.
		Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), gap => Assert.True(gap > 1 - 1e-4));
		foreach (GameObject zombie in spawned.Take(2))
		{
			// zombiepoint[1] is (-4, 0, 40), from Scene's 4 * n - 8 with n = 1.
			Assert.Equal(manager.zombiepoint[1].position, zombie.transform.position);
			Assert.Same(GameObject.Find("line2"), zombie.GetComponent<ZombieMovement>().line);
		}
		Assert.All(spawned, zombie =>
		{
			Assert.True(zombie.activeSelf);
			Assert.Equal("walk", zombie.GetComponent<ZombieMovement>().walkName);
			Assert.Equal(3.5f, zombie.GetComponent<ZombieMovement>().footStep);
		});
	}

	[Fact]
	public void SpawnsSetEachKindAndCrawlersLeaveThePrefabAlone()
	{
		kill = true;
		Play(35);
		Assert.Contains(spawned, zombie => zombie.GetComponent<ZombieMovement>().walkName == "run");
		Assert.Contains(spawned, zombie => zombie.GetComponent<ZombieMovement>().walkName == "crawl");
		foreach (GameObject zombie in spawned)
		{
			ZombieMovement movement = zombie.GetComponent<ZombieMovement>();
			// Instantiate names each clone after its source plus "(Clone)", so every spawn in
			// these 35 s must come from exactly one of Zombie1 to Zombie3.
			GameObject prefab = new[] { manager.Zombie1, manager.Zombie2, manager.Zombie3 }.Single(p => zombie.name == p.name + "(Clone)");
			float prefabdis = prefab.GetComponent<ZombieMovement>().attackdis;
			bool crawling = movement.walkName == "crawl";
			// footStep is 6 for run, 2.5 for crawl and 3.5 otherwise; a crawler's attackdis is its
			// prefab's less 0.5, so a Zombie1 crawler has 1.5 - 0.5 = 1.0.
			Assert.Equal(movement.walkName == "run" ? 6 : crawling ? 2.5f : 3.5f, movement.footStep);
			Assert.Equal(crawling ? prefabdis - 0.5f : prefabdis, movement.attackdis, 4);
			Assert.Equal(crawling, zombie.GetComponent<ZombieDamageReceiver>().iscrawling);
			Assert.Equal(crawling ? "falldead" : null, zombie.GetComponent<ZombieDamageReceiver>().deadname);
			Assert.Equal(crawling ? new Vector3(0.1f, -1.2f, 0.8f) : default, zombie.GetComponent<CharacterController>().center);
		}
		// The prefabs still hold Scene's values, so the crawl changes reached only the clones,
		// each of which has its own copied ZombieMovement.
		Assert.Equal(new[] { 1.5f, 1.6f, 1.7f }, new[] { manager.Zombie1, manager.Zombie2, manager.Zombie3 }.Select(p => p.GetComponent<ZombieMovement>().attackdis));
	}

	[Fact]
	public void BossesComeAtTheirPlacesAndWavesGrowFromTheSeventh()
	{
		kill = true;
		while (manager.wave.text != "wave7")
			Play(1 / 30f);
		// The last spawn, which ended the wave, appears a frame later.
		Play(1 / 30f);
		// Waves of 6, 7, 8, 9 and 12, then wave6's starting 12; it grows to 14 as wave7 begins.
		Assert.Equal(54, spawned.Count);
		Assert.Equal(14, manager.wave6);
		int[] Places(GameObject prefab) => spawned.Select((zombie, n) => zombie.name == prefab.name + "(Clone)" ? n : -1).Where(n => n >= 0).ToArray();
		// Indices count spawns from 0: wave 1 is 0-5, wave 2 is 6-12, wave 3 is 13-20, wave 4 is
		// 21-29, wave 5 is 30-41 and wave 6 is 42-53. So 29, 41 and 53 are each the last spawn of
		// their wave.
		Assert.Equal(new[] { 29, 35, 48 }, Places(manager.Zombie4));
		Assert.Equal(new[] { 41, 53 }, Places(manager.Zombie6));
		// The bosses' values differ from their prefabs' attackdis of 2.5 and 3.
		Assert.Equal((3f, 7f), (spawned[29].GetComponent<ZombieMovement>().footStep, spawned[29].GetComponent<ZombieMovement>().attackdis));
		Assert.Equal((2f, 6f), (spawned[41].GetComponent<ZombieMovement>().footStep, spawned[41].GetComponent<ZombieMovement>().attackdis));
	}

	[Fact]
	public void WaveEndsOnlyOnceAtMostFourAreCounted()
	{
		// No kills, so all six of wave 1 have spawned after twelve seconds.
		Play(12);
		Assert.Equal(6, spawned.Count);
		Player.Hit(manager, spawned[0]);
		Play(2);
		// Five zombies are still counted, so the wave has not ended.
		Assert.Equal(0, ZombieManager.i);
		Assert.Equal(string.Empty, manager.wave.text);
		Player.Hit(manager, spawned[1]);
		Play(0.4f);
		// Four are left after the second hit, and the wave ends: i moves on, wave2 shows and
		// zombieArray is emptied while those four stay in the scene.
		Assert.Equal(1, ZombieManager.i);
		Assert.Equal("wave2", manager.wave.text);
		Assert.Empty(ZombieManager.zombieArray);
		Play(20);
		Assert.Equal(6 + 7, spawned.Count);
	}

	[Fact]
	public void DeleteZombieStopsTrackingSoResetLeavesItAlone()
	{
		Play(1 / 30f);
		// The manager's own object is never tracked; the test goes on as usual after deleting it
		// before any spawn.
		ZombieManager.DeleteZombie(manager.gameObject);
		Play(5);
		string kept = Tag(spawned[0], "kept"), gone = Tag(spawned[1], "gone");
		ZombieManager.DeleteZombie(spawned[0]);
		Assert.DoesNotContain(spawned[0], ZombieManager.zombieArray.Cast<GameObject>());
		// reset destroys only what zombieArray still holds, so the untracked "kept" survives.
		manager.reset();
		Assert.NotNull(GameObject.Find(kept));
		Assert.Null(GameObject.Find(gone));
	}

	[Fact]
	public void ResetDestroysTrackedZombiesAndStartsAgain()
	{
		Play(4);
		string gone = Tag(spawned[0], "gone");
		manager.reset();
		Assert.Null(GameObject.Find(gone));
		Assert.Empty(ZombieManager.zombieArray);
		Assert.Equal(0, ZombieManager.ZombieNum);
		Assert.Equal("wave1", manager.wave.text);
		Assert.True(manager.bigwave.activeSelf);
		Play(1.9f);
		// Still only the spawn from before reset, because the restart begins with the banner
		// again.
		Assert.Single(spawned);
	}

	[Fact]
	public void GameoverFreezesTimeAndShowsTheScreen()
	{
		Play(4);
		string gone = Tag(spawned[0], "gone");
		(playerstate.jinqian, playerstate.bombleft, playerstate.fenshu, playerstate.useedzidan, playerstate.mingzhong) = (50, 3, 120, 9, 7);
		(ZombieManager.killed, ZombieManager.hdnum, ZombieManager.maxcombos, playerstate.combos) = (4, 2, 5, 0);
		PlayerHealth.hitEffectTime = 1;
		DragCross.pause = false;
		manager.gameover();
		Assert.Null(GameObject.Find(gone));
		Assert.Equal(0, Time.timeScale);
		Assert.True(DragCross.pause);
		Assert.Equal(0, PlayerHealth.hitEffectTime);
		// Hit rate 7 of 9 is 77.8% but shows as 77%; the wave label is i + 1, here 0 + 1.
		Assert.Equal(new[] { "50", "4", "2", "5", "77%", "1", "120" }, new[] { manager.govermoney, manager.shadishu, manager.headshots, manager.combos, manager.usedbomb, manager.wavetext, manager.fenshuzhi }.Select(label => label.text));
		// Money and bombs are saved under "jinqian" and "bomb".
		Assert.Equal((50, 3), (PlayerPrefs.GetInt("jinqian", 0), PlayerPrefs.GetInt("bomb", 0)));
		Assert.True(manager.panelgameover.activeSelf);
		Assert.False(manager.b1.gameObject.activeSelf);
		float time = Time.time;
		Play(5);
		Assert.Equal(time, Time.time);
		// No new spawns while time is frozen.
		Assert.Single(spawned);
	}

	[Fact]
	public void GameoverWithNoShotsShowsAZeroHitRate()
	{
		Play(1 / 30f);
		(playerstate.useedzidan, playerstate.mingzhong) = (0, 0);
		PlayerPrefs.SetInt("rate1", 50);
		manager.gameover();
		// With no shots, the rate shows as a bare "0", and 0 is saved as ratelast without entering
		// the best rates.
		Assert.Equal("0", manager.usedbomb.text);
		Assert.Equal((50, 0), (PlayerPrefs.GetInt("rate1", 0), PlayerPrefs.GetInt("ratelast", -1)));
	}

	[Fact]
	public void LeaderboardPushesLowerPlacesDownAndLetsNoTieIn()
	{
		Play(1 / 30f);
		// The rate keys have no "max" suffix, as in Program.cs.
		foreach (var (key, values) in new[] { ("fenshumax", new[] { 300, 200, 100 }), ("killedmax", new[] { 30, 20, 10 }), ("wavemax", new[] { 5, 3, 1 }), ("rate", new[] { 90, 80, 70 }) })
			for (int n = 0; n < 3; n++)
				PlayerPrefs.SetInt(key + (n + 1), values[n]);
		(playerstate.fenshu, playerstate.useedzidan, playerstate.mingzhong) = (400, 4, 3);
		ZombieManager.killed = 25;
		ZombieManager.i = 1;
		manager.gameover();
		int[] List(string key) => Enumerable.Range(1, 3).Select(n => PlayerPrefs.GetInt(key + n, 0)).ToArray();
		// 400 beats 300, so each place moves down one and 100 drops off; 25 kills fall between 30
		// and 20; the rate of 3 of 4 is 75, between 80 and 70.
		Assert.Equal(new[] { 400, 300, 200 }, List("fenshumax"));
		Assert.Equal(new[] { 30, 25, 20 }, List("killedmax"));
		// The stored wave is i, 1, which only ties third place and so does not enter; the screen
		// shows i + 1.
		Assert.Equal(new[] { 5, 3, 1 }, List("wavemax"));
		Assert.Equal(new[] { 90, 80, 75 }, List("rate"));
		Assert.Equal(new[] { 400, 25, 1, 75 }, new[] { "fenshulast", "killedlast", "wavelast", "ratelast" }.Select(key => PlayerPrefs.GetInt(key, -1)));
		Assert.Equal("2", manager.wavetext.text);
	}

	[Fact]
	public void ShowcombosShowsTheComboUntilItsTweenEnds()
	{
		Play(1 / 30f);
		manager.lablemiss.alpha = 1;
		playerstate.combos = 3;
		manager.showcombos();
		Assert.Equal(0, manager.lablemiss.alpha);
		Assert.Equal(1, manager.lablecombos.alpha);
		Assert.Equal("combos3", manager.lablecombos.text);
		Assert.True(manager.combo.activeSelf);
		TweenPosition tween = manager.combo.GetComponent<TweenPosition>();
		// The tween calls back to combo itself, whose HideSelf.hideself deactivates it once the
		// tween's one second is up.
		Assert.Equal((UITweener.Method.BounceIn, 1f, manager.combo), (tween.method, tween.duration, tween.eventReceiver));
		Play(0.9f);
		Assert.True(manager.combo.activeSelf);
		Play(0.2f);
		Assert.False(manager.combo.activeSelf);
		// At t = 1, BounceIn samples 1 - BounceOut(0) = 1, so the popup ends exactly at the
		// tween's to position.
		Assert.Equal(new Vector3(211.3815f, 30, 0), manager.combo.transform.localPosition);
	}

	[Fact]
	public void ShowMissKeepsTheLargerBestCombo()
	{
		Play(1 / 30f);
		ZombieManager.maxcombos = 5;
		playerstate.combos = 8;
		manager.ShowMiss();
		// Best combo rises from 5 to 8, the current combo is cleared and the miss label is shown.
		Assert.Equal((8, 0, 1f), (ZombieManager.maxcombos, playerstate.combos, manager.lablemiss.alpha));
		playerstate.combos = 3;
		manager.ShowMiss();
		// A lower combo of 3 leaves the best at 8.
		Assert.Equal(8, ZombieManager.maxcombos);
	}
}
