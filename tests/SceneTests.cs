/*
 * Checks the gameplay scripts of the Missions and Level 1 scenes. Each test loads a scene with its
 * mission argument, then calls methods on the german object, advances time with wait, and fires
 * trigger entries and touches. Results are read back from active flags, canvas and camera enabled
 * flags, text, transforms and PlayerPrefs. Timed steps are ordered so each assertion falls after
 * the delay it depends on; a wait of 0.02 lets one frame pass before a change is read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Play
{
	/// <summary>
	/// Fetches the Missions component on the german object, which holds levelDecsion and isBusy.
	/// </summary>
	static Missions Dog()
	{
		return Get<Missions>("german");
	}

	static bool Active(string name)
	{
		return Obj(name).activeSelf;
	}

	static bool Shown(string canvas)
	{
		return Get<Canvas>(canvas).enabled;
	}

	[Fact]
	public void EachArgumentSetsItsTimeRhinoSpotAndGuards()
	{
		// The argument after the scene name picks the mission, and each later load re-reads it. M3
		// puts the rhino at arowLoc[1] and keeps only soliders 2 and 5. Of the three missions,
		// enemy[10] appears only in M11.
		Run("load Missions M1");
		Assert.Equal("60", Text("timetext"));
		Assert.Equal(Vector3.zero, Obj("rhino").transform.position);
		Assert.True(Enumerable.Range(0, 10).All(i => !Active("soliders[" + i + "]")));
		Run("load Missions M3");
		Assert.Equal("100", Text("timetext"));
		Assert.Equal(Obj("arowLoc[1]").transform.position, Obj("rhino").transform.position);
		Assert.Equal(new[] { 2, 5 }, Enumerable.Range(0, 10).Where(i => Active("soliders[" + i + "]")));
		Assert.False(Active("enemy[10]"));
		Run("load Missions M11");
		Assert.Equal("300", Text("timetext"));
		Assert.True(Active("enemy[10]"));
	}

	[Fact]
	public void UpdatePowerMovesTheBarShowsTheLowPowerHintOnceAndLosesAtOne()
	{
		// A call of 15 lights setpower[1]. The next call of 50 moves the bar to setpower[6] and
		// switches off the earlier segments checked.
		Run("load Missions M1", "call german UpdatePower 15");
		Assert.True(Active("setpower[1]"));
		Run("call german UpdatePower 50");
		Assert.True(Active("setpower[6]") && Shown("Canvases[9]"));
		Assert.False(Active("setpower[5]") || Active("setpower[1]"));
		// Waiting 2.6 s hides Canvases[9], and a call of 2 does not reopen it; the later call of
		// 20 does.
		Run("wait 2.6", "call german UpdatePower 2");
		Assert.False(Shown("Canvases[9]"));
		Run("call german UpdatePower 20");
		Assert.True(Active("setpower[8]") && Shown("Canvases[9]"));
		Assert.False(Active("setpower[6]"));
		// The call of 14 reaches setpower[9] and ends the mission with levelDecsion 0: cam2 takes
		// over, body2 is hidden and one ragdoll clone is spawned. Three seconds later Canvases[1]
		// opens and time stops.
		Run("call german UpdatePower 14", "wait 0.02");
		Assert.Equal(0, Dog().levelDecsion);
		Assert.True(Active("setpower[9]") && Get<Camera>("cam2").enabled);
		Assert.False(Active("body2"));
		Assert.Single(Engine.Objects(), o => o.name == "ragdoll(Clone)");
		Run("wait 3");
		Assert.True(Shown("Canvases[1]"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EachTargetDownCutsToTheJumpCameraWithTheCutsTakingTurns()
	{
		// UpdateTarget 2 triggers no cut even after 0.1 s. A call of 1 switches to cam2 within a
		// frame, hides the joysticks and two target texts, and plays Jump Low at speed 0.9.
		Run("load Missions M1", "call german UpdateTarget 2", "wait 0.1");
		Assert.False(Get<Camera>("cam2").enabled);
		Run("call german UpdateTarget 1", "wait 0.02");
		Assert.True(Get<Camera>("cam2").enabled && !Get<Camera>("cam").enabled);
		Assert.False(Active("joysticks") || Active("targettext[0]") || Active("targettext[2]"));
		Assert.Equal("Jump Low", Get<Animation>("german").playing);
		Assert.Equal(0.9f, Get<Animation>("german")["Jump Low"].speed);
		// After 8.1 s the main camera and joysticks are back and isBusy reads true. The second cut
		// clears isBusy, so the flag alternates from one cut to the next.
		Run("wait 8.1");
		Assert.True(Dog().isBusy && Get<Camera>("cam").enabled && Active("joysticks"));
		Run("call german UpdateTarget 1", "wait 0.02");
		Assert.True(Get<Camera>("cam2").enabled && !Active("joysticks"));
		Run("wait 8.1");
		Assert.False(Dog().isBusy);
		Assert.True(Get<Camera>("cam").enabled);
	}

	[Fact]
	public void TimeOutWithThreeTargetsDownWinsAndCompletesTheLevel()
	{
		// With three targets down on the 60 s M1 clock, Canvases[8] is shown at 58 s and
		// levelDecsion is 1 by 60.1 s. A second later Canvases[0] opens, time stops, the mission
		// counts as completed and the 10 points scored are stored in TotalScore.
		Run("load Missions M1", "call german UpdateTarget 3", "call german UpdateScr 10", "wait 58");
		Assert.True(Shown("Canvases[8]"));
		Run("wait 2.1");
		Assert.Equal(1, Dog().levelDecsion);
		Run("wait 1");
		Assert.True(Shown("Canvases[0]"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Missions_completed"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void TimeOutWithoutThreeTargetsLosesAndMTenWinsWithCodeThree()
	{
		// Two targets are not enough, so the M1 timeout gives levelDecsion 0 and only Canvases[1]
		// opens.
		Run("load Missions M1", "call german UpdateTarget 2", "wait 60.1");
		Assert.Equal(0, Dog().levelDecsion);
		Run("wait 3.1");
		Assert.True(Shown("Canvases[1]"));
		Assert.False(Shown("Canvases[0]"));
		Assert.Equal(0, PlayerPrefs.GetInt("Missions_completed"));
		PlayerPrefs.SetInt("TotalScore", 40);
		// M10 runs past 200 s and ends with code 3. TotalScore keeps the 40 set before, yet
		// Missions_completed still becomes 1 once Canvases[2] opens.
		Run("load Missions M10", "wait 200.1");
		Assert.Equal(3, Dog().levelDecsion);
		Assert.Equal(40, PlayerPrefs.GetInt("TotalScore"));
		Run("wait 4");
		Assert.True(Shown("Canvases[2]"));
		Assert.Equal(1, PlayerPrefs.GetInt("Missions_completed"));
	}

	[Fact]
	public void TheLayerTenTriggerDropsTheWallsAndSwapsTheEnemyGroups()
	{
		Run("load Missions M1");
		Assert.True(Active("walls[0]") && Active("enemy[9]"));
		Assert.False(Active("enemy3[0]"));
		// The german object entering dropper hides walls 0 to 3 and enemy 0 to 9, shows enemy3 0
		// to 5, and deactivates dropper itself.
		Run("enter german dropper");
		Assert.False(Enumerable.Range(0, 4).Any(i => Active("walls[" + i + "]")) || Enumerable.Range(0, 10).Any(i => Active("enemy[" + i + "]")));
		Assert.True(Enumerable.Range(0, 6).All(i => Active("enemy3[" + i + "]")));
		Assert.False(Active("dropper"));
	}

	[Fact]
	public void UpdateScrAddsToTheStoredScoreAndShowsItsCanvas()
	{
		PlayerPrefs.SetInt("TotalScore", 5);
		// TotalScore is shown at load. UpdateScr adds to it after a frame and opens Canvases[6]
		// for less than 2.5 s.
		Run("load Missions M1");
		Assert.Equal("5", Text("scoretext"));
		Run("call german UpdateScr 10", "wait 0.02");
		Assert.Equal("15", Text("scoretext"));
		Assert.True(Shown("Canvases[6]"));
		Run("wait 2.5");
		Assert.False(Shown("Canvases[6]"));
	}

	[Fact]
	public void DogsActiveSwitchesOnOnlyTheChosenDogCameraAndJoystick()
	{
		// gameplay.count is set before the load, since Play resets it to 0. Index 3 is then the
		// only one active in each five-object group.
		gameplay.count = 3;
		Run("load Missions M1");
		foreach (string group in new[] { "germanshepherds", "Cams", "joysticks" })
		{
			Assert.Equal(new[] { 3 }, Enumerable.Range(0, 5).Where(i => Active(group + "[" + i + "]")));
		}
	}

	[Fact]
	public void LookAtFacesTheMissionTargetThenItsBackupOnceTheTargetIsDestroyed()
	{
		// Each target position is normalized for the comparison, which matches lookAt's forward
		// only while lookAt sits at the origin; the last argument is the number of decimal places.
		Run("load Missions M3");
		Transform look = Obj("lookAt").transform;
		Vector3 forward = look.rotation * new Vector3(0, 0, 1);
		Assert.Equal(0f, (forward - Obj("lookAt.enemy[3]").transform.position.normalized).magnitude, 3);
		// Destroying enemy[3] under lookAt turns it to enemy[4] within one frame.
		Object.Destroy(Obj("lookAt.enemy[3]"));
		Run("wait 0.02");
		forward = look.rotation * new Vector3(0, 0, 1);
		Assert.Equal(0f, (forward - Obj("lookAt.enemy[4]").transform.position.normalized).magnitude, 3);
	}

	[Fact]
	public void ThePlatformGoesToPointToGoAndBackAgainAndAgain()
	{
		Run("load \"Level 1\" M1");
		// Every 100 frames of 0.02 s make two seconds, when x is checked rounded to whole units.
		// Each frame may move the platform at most 0.041, about 2 units per second.
		float[] expected = { 4, 8, 6, 2, 4, 8, 6 };
		float x = Obj("platform").transform.position.x;
		for (int frame = 1; frame <= 100 * expected.Length; frame++)
		{
			Run("wait 0.02");
			float next = Obj("platform").transform.position.x;
			Assert.InRange(System.Math.Abs(next - x), 0f, 0.041f);
			x = next;
			if (frame % 100 == 0)
			{
				Assert.Equal(expected[frame / 100 - 1], x, 0);
			}
		}
	}

	[Fact]
	public void RotateTurnsByItsAnglesPerSecond()
	{
		Run("load \"Level 1\" M1");
		// Over one second z rises by 140 degrees, checked to two decimal places.
		float start = Obj("rotator").transform.eulerAngles.z;
		Run("wait 1");
		Assert.Equal(start + 140, Obj("rotator").transform.eulerAngles.z, 2);
	}

	[Fact]
	public void ShowTextShowsAndHidesItsObjectsWhenThePlayerEntersOnly()
	{
		// An object other than Player entering leaves sign hidden and hint shown; only Player
		// flips them.
		Run("load \"Level 1\" M1", "enter target showtext");
		Assert.False(Get<Renderer>("sign").enabled);
		Assert.True(Get<Renderer>("hint").enabled);
		Run("enter Player showtext");
		Assert.True(Get<Renderer>("sign").enabled);
		Assert.False(Get<Renderer>("hint").enabled);
	}

	[Fact]
	public void EachTeleportKindMovesThePlayerOnly()
	{
		// The target keeps its position (0, 0, 2) after entering, so only Player is moved.
		Run("load \"Level 1\" M1", "enter target toAnotherPlace");
		Assert.Equal(new Vector3(0, 0, 2), Obj("target").transform.position);
		Run("enter Player toAnotherPlace");
		Assert.Equal(new Vector3(50, 0, 50), Obj("Player").transform.position);
		Assert.Equal(90f, Obj("Player").transform.eulerAngles.y, 2);
		Assert.Equal("teleport", Get<AudioSource>("toAnotherPlace").clip.name);
		// toAnotherObject puts Player at (5, 1, 2) with a yaw of 90 and plays its sound;
		// toAnotherMainScene needs a frame before GameOver loads.
		Run("enter Player toAnotherObject");
		Assert.Equal(new Vector3(5, 1, 2), Obj("Player").transform.position);
		Assert.Equal(90f, Obj("Player").transform.eulerAngles.y, 2);
		Assert.True(Get<AudioSource>("toAnotherObject").isPlaying);
		Run("enter Player toOpenURL");
		Assert.StartsWith("http://www.youtube.com/", Application.openedURL);
		Run("enter Player toAnotherMainScene", "wait 0.02");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void ATouchDragMovesTheObjectTheOtherWayScaledBySpeed()
	{
		// A touch of (10, 5) moves mover to (-1, -0.5, 0), the opposite direction at a tenth of
		// the drag. Waiting 0.1 s afterwards adds no further movement.
		Run("load \"Level 1\" M1", "touch 10 5");
		Assert.Equal(0f, Vector3.Distance(new Vector3(-1, -0.5f, 0), Obj("mover").transform.position), 4);
		Run("wait 0.1");
		Assert.Equal(0f, Vector3.Distance(new Vector3(-1, -0.5f, 0), Obj("mover").transform.position), 4);
	}
}
