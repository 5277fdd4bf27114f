/*
 * Drives a level through the Play base's text commands and checks the results. The commands load a
 * scene with a mission, enter and exit trigger zones, press and release inputs, click, call a
 * method, or wait. The checks read PlayerPrefs, the LevelManager on the Player, the game's static
 * fields and the state that components keep. Every test begins with a load, directly or through
 * Mission. The helpers look objects up by name, and Hits repeats a flag change with one frame
 * after each change.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Fetches the LevelManager on the object named Player, which holds the mission counters and
	/// per-kind flags the tests read.
	/// </summary>
	static LevelManager Level()
	{
		return Get<LevelManager>("Player");
	}

	static Vector3 At(string name)
	{
		return Obj(name).transform.position;
	}

	/// <summary>
	/// Instantiate names a copy after its original plus "(Clone)", so this counts the copies of one
	/// object that Engine.Objects still lists.
	/// </summary>
	static int Clones(string name)
	{
		return Engine.Objects().Count(o => o.name == name + "(Clone)");
	}

	/// <summary>
	/// The load still names M1, but the tests expect the stored Missionrs key to decide which
	/// mission's objects and texts come up.
	/// </summary>
	static void Mission(string mission)
	{
		PlayerPrefs.SetString("Missionrs", mission);
		Run("load \"Level 1\" M1");
	}

	/// <summary>
	/// Makes the hits, then runs a frame to count them, that many times.
	/// </summary>
	static void Hits(int frames, Action hit)
	{
		// Clearing a flag is what an enemy's death does on its layer (see
		// DeathOnEachLayerClearsThatLayersFlag), so each round counts one kill of every kind the
		// lambda clears.
		for (int i = 0; i < frames; i++)
		{
			hit();
			Run("wait 0.02");
		}
	}

	[Fact]
	public void AMissionStartsWithItsTargetTextsAndSpawnsFromMissionrsOrM1()
	{
		// Loading must keep a saved TotalScore rather than reset it.
		PlayerPrefs.SetInt("TotalScore", 40);
		Run("load \"Level 1\" M1");
		Assert.Equal(40, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("M1", PlayerPrefs.GetString("Missionrs"));
		Assert.True(new[] { 0, 7, 8, 9 }.All(i => Get<Text>("targettext[" + i + "]").enabled));
		Assert.False(Get<Text>("targettext[1]").enabled);
		Assert.True(Obj("Innocents[15]").activeSelf && Obj("Images[0]").activeSelf);
		Assert.False(Obj("WildAnimal[0]").activeSelf);
		// M3 through Mission shows WildAnimal[2] and Fighters[13] rather than M1's set, though the
		// load names M1.
		Mission("M3");
		Assert.True(Obj("WildAnimal[2]").activeSelf && Obj("WildAnimal[5]").activeSelf && Obj("Fighters[13]").activeSelf);
		Assert.False(Obj("Fighters[14]").activeSelf || Obj("WildAnimal[0]").activeSelf);
		Assert.True(Get<Text>("targettext[2]").enabled && Get<Text>("targettext[13]").enabled);
		Mission("M5");
		Assert.True(Obj("Fighters[0]").activeSelf && Obj("Fighters[18]").activeSelf);
		Mission("M7");
		Assert.True(Obj("Fighters[19]").activeSelf);
	}

	[Fact]
	public void EachHitKindCountsForTheMissionThatUsesIt()
	{
		// On M1, entering an innocent's zone adds to targets1, shown by targettext[8]; the 0.04
		// wait gives the count two frames to land.
		Run("load \"Level 1\" M1", "enter Player Innocents[0]", "wait 0.04");
		Assert.Equal(1, Level().targets1);
		Assert.Equal("1", Text("targettext[8]"));
		Mission("M2");
		// Of these two innocents only one adds on M2, and it goes to targets2.
		Run("enter Player Innocents[10]", "enter Player Innocents[9]", "wait 0.04");
		Assert.Equal(new[] { 0, 0, 1 }, new[] { Level().targets, Level().targets1, Level().targets2 });
		// A negative Health counts as a death just as zero does; these two kills raise targets and
		// targets1 by one each.
		Get<Enemy>("WildAnimal[0]").Health = -1;
		Get<Enemy>("WildAnimal[3]").Health = -1;
		Run("wait 0.06");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Level().targets, Level().targets1, Level().targets2 });
		Assert.Equal("1", Text("targettext[10]"));
	}

	[Fact]
	public void MeetingTheCountsWinsTheMissionAndSetsUpTheNextOne()
	{
		// Two innocents leave M1 one short: the mission changes only on the third.
		Run("load \"Level 1\" M1", "enter Player Innocents[0]", "enter Player Innocents[3]", "wait 0.04");
		// Fuel is read just before the winning hit, so the difference is the win's bonus; the
		// bound stops at 0.2 because the bar keeps draining through the 0.04 s wait.
		float fuel = Get<Scrollbar>("fuel").size;
		Assert.Equal("M1", Level().curMissions);
		Run("enter Player Innocents[4]", "wait 0.04");
		Assert.Equal("M2", PlayerPrefs.GetString("Missionrs"));
		Assert.Equal("50", Text("Screentext"));
		Assert.InRange(Get<Scrollbar>("fuel").size - fuel, 0.19f, 0.2f);
		Assert.True(Obj("WildAnimal[0]").activeSelf && Get<Text>("targettext[10]").enabled && Get<Canvas>("Canvases[4]").enabled);
		Assert.False(Get<Text>("targettext[0]").enabled);
		Assert.Equal("win", Get<AudioSource>("Player").clip.name);
		Mission("M3");
		// M3 needs two rounds of these kills; M4 then brings up Fighters[14], which M3 left
		// inactive.
		Hits(2, () => Level().tiger = Level().HorseFighter = Level().Wildhuman = false);
		Assert.Equal("M4", Level().curMissions);
		Assert.True(Obj("Fighters[0]").activeSelf && Obj("Fighters[14]").activeSelf);
		Mission("M5");
		Hits(3, () => Level().Wildhuman = Level().sheep = Level().cow = false);
		Assert.Equal("M6", Level().curMissions);
		Assert.True(Obj("Fighters[18]").activeSelf && Obj("Innocents[8]").activeSelf);
		// Missionrs M7 wins over the M2 named in the load, so one Dragon kill reaches M8.
		PlayerPrefs.SetString("Missionrs", "M7");
		Run("load \"Level 1\" M2");
		Hits(1, () => Level().Dragon = false);
		Assert.Equal("M8", Level().curMissions);
		Assert.True(Get<Canvas>("Canvases[7]").enabled);
	}

	[Fact]
	public void RunningOutOfTimeWarnsThenFailsWithTheOrbitCameraAndStopsTime()
	{
		Run("load \"Level 1\" M1");
		Assert.False(Get<Canvas>("Canvases[5]").enabled);
		// The fuel bounds fit a bar that empties evenly over 150 s: 1 − 136/150 ≈ 0.093.
		Run("wait 136");
		Assert.True(Get<Canvas>("Canvases[5]").enabled);
		Assert.InRange(Get<Scrollbar>("fuel").size, 0.09f, 0.1f);
		// This brings the total to 150.1 s, just past empty: the orbit camera comes first, and the
		// fail canvas follows three seconds later with time stopped.
		Run("wait 14.1");
		Assert.True(Get<Camera>("Cam2").enabled && !Get<Camera>("Cam1").enabled);
		Assert.False(Get<Canvas>("Canvases[0]").enabled);
		Run("wait 3");
		Assert.True(Get<Canvas>("Canvases[0]").enabled);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void HealthAtZeroKillsThePlayerAndFailsTheLevel()
	{
		// Health 100 − 60 = 40 shows on the bar as 40 / 100 = 0.4.
		Run("load \"Level 1\" M1", "call Player Updatehealthrs -60", "wait 0.02");
		Assert.Equal(0.4f, Get<Scrollbar>("bar").size, 3);
		// The last 40 takes health to zero, which plays Die and costs one life.
		Run("call Player Updatehealthrs -40", "wait 0.04");
		Assert.Equal("Die", Get<Animation>("Player").playing);
		Assert.Equal(2, LevelManager.lives);
		Assert.True(Get<Camera>("Cam2").enabled);
		Run("wait 3");
		Assert.True(Get<Canvas>("Canvases[0]").enabled);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheOrbitCameraCirclesThePlayerFacingIt()
	{
		Run("load \"Level 1\" M1");
		Obj("eatbtn").SetActive(true);
		// The eat button starts inactive, so the test activates it; the click cuts to Cam2,
		// sampled 1.96 s later.
		Run("click eatbtn", "wait 1.96");
		Transform cam = Obj("Cam2").transform;
		// Cam2 sits at height 10 on a radius-20 circle about the origin, turned 10° by now: x =
		// −20·sin 10° ≈ −3.47, z = −20·cos 10° ≈ −19.70.
		Assert.Equal(10f, cam.position.y, 3);
		Assert.Equal(-20 * Math.Sin(10 * Math.PI / 180), cam.position.x, 2);
		Assert.Equal(-20 * Math.Cos(10 * Math.PI / 180), cam.position.z, 2);
		// Cam2's rotation applied to the z axis gives its forward direction, which must match the
		// unit vector to the Player within three decimals.
		Vector3 forward = cam.rotation * new Vector3(0, 0, 1);
		Vector3 toPlayer = (At("Player") - cam.position).normalized;
		Assert.Equal(0f, (forward - toPlayer).magnitude, 3);
	}

	[Fact]
	public void BonusCollectedPlaysItsSound()
	{
		Run("load \"Level 1\" M1", "call Player BonusCollected");
		Assert.Equal("bonus", Get<AudioSource>("Player").clip.name);
		Assert.True(Get<AudioSource>("Player").isPlaying);
	}

	[Fact]
	public void EatButtonHealsHidesItselfAndCutsToTheOrbitCameraForThreeSeconds()
	{
		// Losing 50 health does not show the eat button, so the test activates it itself.
		Run("load \"Level 1\" M1", "call Player Updatehealthrs -50");
		Assert.False(Obj("eatbtn").activeSelf);
		Obj("eatbtn").SetActive(true);
		Run("click eatbtn");
		// Eating adds 15: 100 − 50 + 15 = 65, in both the LevelManager field and the static
		// playerH.
		Assert.Equal(65, Level().PlayerHealth);
		Assert.Equal(65, LevelManager.playerH);
		Assert.False(Obj("eatbtn").activeSelf || Obj("cfpp").activeSelf);
		Assert.True(Get<Camera>("Cam2").enabled && !Get<Camera>("Cam1").enabled);
		Run("wait 3");
		Assert.True(Get<Camera>("Cam1").enabled && !Get<Camera>("Cam2").enabled && Obj("cfpp").activeSelf);
	}

	[Fact]
	public void EachAttackHoldsItsFlagForItsTimeWithItsSoundOneAtATime()
	{
		Run("load \"Level 1\" M1");
		// Each entry gives an input, its static flag, the sound it plays, and the seconds the flag
		// holds.
		var attacks = new[]
		{
			Tuple.Create("Fire1", (Func<bool>)(() => PlayerController.attack), "bite", 1.5f),
			Tuple.Create("Fire2", (Func<bool>)(() => PlayerController.attack2), "claw", 2.65f),
			Tuple.Create("Fire3", (Func<bool>)(() => PlayerController.attack3), "roar", 2.65f),
			Tuple.Create("Fire4", (Func<bool>)(() => PlayerController.attack4), "tail", 2.65f),
			Tuple.Create("Fire5", (Func<bool>)(() => PlayerController.attack5), "stomp", 2.65f),
		};
		foreach (var a in attacks)
		{
			Run("press " + a.Item1, "wait 0.04", "release " + a.Item1);
			Assert.True(a.Item2());
			Assert.Equal(a.Item3, Get<AudioSource>("Player").clip.name);
			// Substring(4) drops "Fire", so Fire2 expects the Attack2 animation.
			Assert.Equal("Attack" + a.Item1.Substring(4), Get<Animation>("Player").playing);
			// A Fire4 press during another attack must not start it; for Fire4 this would read its
			// own flag.
			if (a.Item1 != "Fire4" && a.Item1 != "Fire5")
			{
				Run("press Fire4", "wait 0.04", "release Fire4");
				Assert.False(PlayerController.attack4);
			}
			// For Fire1, which also runs the Fire4 press, the flag is checked true at 0.08 + 1.3 =
			// 1.38 s and false at 1.68 s, either side of 1.5 s; each attack ends before the next
			// press.
			Run("wait " + (a.Item4 - 0.2f).ToString(CultureInfo.InvariantCulture));
			Assert.True(a.Item2());
			Run("wait 0.3");
			Assert.False(a.Item2());
		}
		// All five attacks together leave one backgroundeffect copy, at the target object's
		// position.
		Assert.Equal(1, Clones("backgroundeffect"));
		Assert.Equal(At("target"), Engine.Objects().First(o => o.name == "backgroundeffect(Clone)").transform.position);
	}

	[Fact]
	public void FireThreeAndTwoFlyUpAndDownUntilAZoneStopsThem()
	{
		// Holding Fire3 for 1 s lifts the player about 10, and holding Fire2 for 0.5 s drops it 5,
		// about 10 units per held second; precision 0 rounds to whole units.
		Run("load \"Level 1\" M1", "press Fire3", "wait 1", "release Fire3");
		Assert.Equal(10f, At("Player").y, 0);
		Run("wait 3", "press Fire2", "wait 0.5", "release Fire2", "wait 3");
		Assert.Equal(5f, At("Player").y, 0);
		Run("enter Player upstop");
		Assert.False(JoystickEvent.fly);
		Assert.Equal(0f, Get<EasyJoystick>("EasyJoystick").yAxisGravity);
		// Inside stopfly, flight is on with yAxisGravity 20, yet Fire2 does not lower the player;
		// outside, 0.3 s of Fire2 drops it 3, to 2.
		Run("enter Player stopfly", "press Fire2", "wait 0.5", "release Fire2");
		Assert.True(JoystickEvent.fly);
		Assert.Equal(20f, Get<EasyJoystick>("EasyJoystick").yAxisGravity);
		Assert.Equal(5f, At("Player").y, 0);
		Run("exit Player stopfly", "press Fire2", "wait 0.3", "release Fire2", "wait 3");
		Assert.Equal(2f, At("Player").y, 0);
		// Inside stopup, Fire3 zeroes yAxisGravity without lifting; outside, 0.5 s lifts 5, to 7.
		Run("enter Player stopup", "press Fire3", "wait 0.5", "release Fire3");
		Assert.Equal(0f, Get<EasyJoystick>("EasyJoystick").yAxisGravity);
		Assert.Equal(2f, At("Player").y, 0);
		Run("exit Player stopup", "press Fire3", "wait 0.5", "release Fire3");
		Assert.Equal(7f, At("Player").y, 0);
	}

	[Fact]
	public void EachBoatMakesItsEffectOnce()
	{
		Run("load \"Level 1\" M1");
		// Entering Innocents[i] hides it and makes an effect at x = 3·i (57 for i = 19);
		// re-entering makes none, so six copies remain.
		for (int i = 19; i < 25; i++)
		{
			Run("enter Player Innocents[" + i + "]");
			Assert.False(Obj("Innocents[" + i + "]").activeSelf);
			Assert.Contains(Engine.Objects(), o => o.name == "backgroundeffect(Clone)" && o.transform.position.x == 3 * i);
			Run("exit Player Innocents[" + i + "]", "enter Player Innocents[" + i + "]");
		}
		Assert.Equal(6, Clones("backgroundeffect"));
	}

	[Fact]
	public void JumpRisesAtJumpSpeedForJumpHeightSecondsOneJumpAtATime()
	{
		// In the 0.1 s after release y rises 0.7, a speed of 7 units per second, with gravity off.
		Run("load \"Level 1\" M1", "press space", "wait 0.2", "release space");
		float y = At("Player").y;
		Run("wait 0.1");
		Assert.Equal(0.7f, At("Player").y - y, 3);
		Assert.Equal("Jump", Get<Animation>("Player").playing);
		Assert.False(Get<Rigidbody>("Player").useGravity);
		// A press mid-jump starts nothing: 1.4 s after the first press y is 3.5 = 7 × 0.5, so the
		// rise lasted 0.5 s.
		Run("press space", "wait 0.1", "release space", "wait 1");
		Assert.Equal(3.5f, At("Player").y, 3);
		Assert.True(Get<Rigidbody>("Player").useGravity);
		// A second jump from 3.5 adds the same 3.5.
		Run("wait 1", "press space", "wait 1", "release space");
		Assert.Equal(7f, At("Player").y, 3);
	}

	[Fact]
	public void DieCostsOneLifeAndHealthComesBackAfterWaitAfterDeath()
	{
		// A second Die in a row costs no extra life.
		Run("load \"Level 1\" M1", "call Player Updatehealthrs -50", "call Player Die", "call Player Die");
		Assert.Equal(2, LevelManager.lives);
		Assert.Equal("Die", Get<Animation>("Player").playing);
		Run("wait 0.9");
		Assert.Equal(50, LevelManager.playerH);
		// Health is still 50 at 0.9 s; by 1.1 s this Die counts again, leaving one life and
		// playerH at 100.
		Run("wait 0.2", "call Player Die");
		Assert.Equal(100, LevelManager.playerH);
		Assert.Equal(1, LevelManager.lives);
	}

	[Fact]
	public void APassiveEnemyPatrolsBetweenItsStartAndPointToGo()
	{
		Mission("M2");
		// Passive WildAnimal[3] runs to x ≈ 5 facing 90°, back to x ≈ 4 facing 270°, then to x ≈ 7
		// facing 90°, 4.5 s per leg.
		Run("wait 2.5");
		Assert.Equal(5f, At("WildAnimal[3]").x, 0);
		Assert.Equal(90f, Obj("WildAnimal[3]").transform.eulerAngles.y, 1);
		Assert.Equal("run", Get<Animation>("WildAnimal[3]").playing);
		Run("wait 4.5");
		Assert.Equal(4f, At("WildAnimal[3]").x, 0);
		Assert.Equal(270f, Obj("WildAnimal[3]").transform.eulerAngles.y, 1);
		Run("wait 4.5");
		Assert.Equal(7f, At("WildAnimal[3]").x, 0);
		Assert.Equal(90f, Obj("WildAnimal[3]").transform.eulerAngles.y, 1);
		float x = At("WildAnimal[3]").x;
		// Made aggressive, it leaves its line for the player; when the player leaves, it is back
		// at z = 60 within a frame, near its old x.
		Get<Enemy>("WildAnimal[3]").Agressive = true;
		Run("enter Player WildAnimal[3].field", "wait 3");
		Assert.True(At("WildAnimal[3]").z < 20);
		Run("exit Player WildAnimal[3].field", "wait 0.02");
		Assert.InRange(At("WildAnimal[3]").x, x, x + 0.1f);
		Assert.Equal(60f, At("WildAnimal[3]").z);
	}

	[Fact]
	public void AFieldMarksItsOwnEnemyAndActivatesItOnlyIfAggressive()
	{
		Mission("M2");
		// A field flags only its own enemy; passive WildAnimal[3] keeps running and deals no
		// damage.
		Run("enter Player WildAnimal[3].field", "wait 0.1");
		Assert.True(Get<Enemy>("WildAnimal[3]").goodAttack);
		Assert.False(Get<Enemy>("WildAnimal[0]").goodAttack);
		Assert.Equal("run", Get<Animation>("WildAnimal[3]").playing);
		Assert.Equal(100, LevelManager.playerH);
		Run("enter Player WildAnimal[0].field", "wait 0.02");
		Assert.Equal("attack", Get<Animation>("WildAnimal[0]").playing);
		Assert.Equal("scream", Get<AudioSource>("WildAnimal[0]").clip.name);
		Run("wait 1");
		// AudioSource.time counts game seconds since Play, so 1 to 1.03 means the scream began in
		// the entering frame.
		Assert.InRange(Get<AudioSource>("WildAnimal[0]").time, 1f, 1.03f);
	}

	[Fact]
	public void AnActiveEnemyChasesToTenUnitsAndHurtsThePlayerEachTimeBetweenAttacks()
	{
		Mission("M2");
		// The first hit lands on entry (100 → 90, bar 0.9), then one per second: 80 at 1 s, 60 at
		// 3 s.
		Run("enter Player WildAnimal[0].field", "wait 0.02");
		Assert.Equal(90, LevelManager.playerH);
		Assert.Equal(0.9f, Get<Scrollbar>("bar").size, 3);
		Run("wait 1");
		Assert.Equal(80, LevelManager.playerH);
		Run("wait 2");
		Assert.InRange(Vector3.Distance(At("WildAnimal[0]"), At("Player")), 9.6f, 10f);
		Assert.Equal(60, LevelManager.playerH);
		Run("exit Player WildAnimal[0].field", "wait 2");
		Assert.Equal(60, LevelManager.playerH);
		Assert.Equal("idle", Get<Animation>("WildAnimal[0]").playing);
		// A 0.02 s break does not reset the spacing: two hits in 1.12 s take health from 60 to 40.
		Run("enter Player WildAnimal[0].field", "wait 0.5", "exit Player WildAnimal[0].field", "wait 0.02");
		Run("enter Player WildAnimal[0].field", "wait 0.6");
		Assert.Equal(40, LevelManager.playerH);
		Run("exit Player WildAnimal[0].field", "wait 0.02");
		// Placed 40 units along −x, the player is chased to 9.6–10 units, level in z.
		Obj("Player").transform.position = At("WildAnimal[0]") + new Vector3(-40, 0, 0);
		Run("enter Player WildAnimal[0].field", "wait 2.5");
		Assert.InRange(Vector3.Distance(At("WildAnimal[0]"), At("Player")), 9.6f, 10f);
		Assert.Equal(At("Player").z, At("WildAnimal[0]").z, 3);
	}

	[Fact]
	public void AnEnemyTakesOneHitPerTimeBetweenTakingDamageAndAPassiveOneFightsBack()
	{
		Mission("M2");
		Enemy enemy = Get<Enemy>("WildAnimal[3]");
		// Each Fire1 hit takes 10 of the enemy's 30, one per spacing, while it fights back.
		Run("enter Player WildAnimal[3]", "press Fire1", "wait 0.1", "release Fire1", "wait 0.5");
		Assert.InRange(enemy.Health, 20f, 21f);
		Assert.Equal("attack", Get<Animation>("WildAnimal[3]").playing);
		Assert.True(LevelManager.playerH < 100);
		Run("wait 0.6");
		Assert.InRange(enemy.Health, 10f, 11.5f);
		// Out of contact, the enemy regains about 1 health per second and stops at 30.
		Run("exit Player WildAnimal[3]", "wait 3");
		Assert.InRange(enemy.Health, 13f, 14.5f);
		Run("wait 20");
		Assert.Equal(30f, enemy.Health);
	}

	[Fact]
	public void DeathOnEachLayerClearsThatLayersFlag()
	{
		Mission("M8");
		LevelManager lm = Level();
		var flags = new Func<bool>[] { () => lm.snake, () => lm.elephant, () => lm.cheetah, () => lm.bear, () => lm.tiger, () => lm.lion, () => lm.Wildhuman, () => lm.HorseFighter, () => lm.Dragon };
		// Layers 13 to 21 map in order to snake through Dragon, so after layer L, L − 12 flags are
		// clear (layer 21: all nine).
		for (int layer = 13; layer < 22; layer++)
		{
			Engine.Objects().First(o => o.layer == layer && o.GetComponent<Enemy>() != null).GetComponent<Enemy>().Health = 0;
			Run("wait 0.02");
			Assert.Equal(layer - 12, flags.Count(f => !f()));
			Assert.False(flags[layer - 13]());
		}
	}

	[Fact]
	public void ADeadEnemyPaysItsRewardsPlaysTheFinishingSequenceAndIsDeactivated()
	{
		Mission("M8");
		int bonuses = LevelManager.bonuses;
		// One second after a Fire3 kill on M8, the enemy has paid 25 and a bonus, hidden its model
		// and cfpp, and cut to Cam2.
		Run("enter Player WildAnimal[0]", "press Fire3", "wait 0.1", "release Fire3", "wait 1");
		Assert.Equal("25", Text("Screentext"));
		Assert.Equal(bonuses + 1, LevelManager.bonuses);
		Assert.Equal("die", Get<Animation>("WildAnimal[0]").playing);
		Assert.Equal("enemy death", Get<AudioSource>("WildAnimal[0]").clip.name);
		Assert.False(Obj("WildAnimal[0].model").activeSelf || Obj("cfpp").activeSelf);
		Assert.True(Get<Camera>("Cam2").enabled);
		Assert.Equal("Attack3", Get<Animation>("Player").playing);
		// Five seconds later Screentext shows 50, Cam1 and cfpp are back, and the enemy is
		// inactive.
		Run("wait 5");
		Assert.Equal("50", Text("Screentext"));
		Assert.True(Get<Camera>("Cam1").enabled && Obj("cfpp").activeSelf);
		Assert.False(Obj("WildAnimal[0]").activeSelf);
	}

	[Fact]
	public void CarStopRunsAndScreamsNearWalksFarAndDiesOnContact()
	{
		Run("load \"Level 1\" M1", "wait 0.02");
		SWS.minimalMove mover = Get<SWS.minimalMove>("carStop");
		Assert.Equal(8f, mover.speed);
		Assert.Equal("Run", Get<Animation>("carStop").playing);
		Assert.True(Get<AudioSource>("carStop").loop);
		Assert.Equal("car scream", Get<AudioSource>("carStop").clip.name);
		Run("wait 1");
		Assert.InRange(Get<AudioSource>("carStop").time, 1f, 1.03f);
		// toAnotherPlace slows carStop from 8 to a walk at 4; moving the player away keeps it at
		// 4.
		Run("enter Player toAnotherPlace", "wait 0.02");
		Assert.Equal(4f, mover.speed);
		Assert.Equal("Walk", Get<Animation>("carStop").playing);
		Obj("Player").transform.position = new Vector3(0, 0, -10);
		Run("wait 0.1");
		Assert.Equal(4f, mover.speed);
		float fuel = Get<Scrollbar>("fuel").size;
		// Contact stops it, pays 25 and about 0.1 fuel, and cuts to Cam2 for three seconds before
		// it goes inactive.
		Run("enter Player carStop", "wait 0.02");
		Assert.Equal(0f, mover.speed);
		Assert.Equal("Death", Get<Animation>("carStop").playing);
		Assert.Equal("25", Text("Screentext"));
		Assert.InRange(Get<Scrollbar>("fuel").size - fuel, 0.09f, 0.1f);
		Assert.Equal("car crash", Get<AudioSource>("carStop").clip.name);
		Assert.True(Get<Camera>("Cam2").enabled);
		Run("wait 3");
		Assert.False(Obj("carStop").activeSelf);
		Assert.True(Get<Camera>("Cam1").enabled);
	}
}
