/*
 * Builds each scene's objects in code when the engine's builder passes a scene name to Build, with
 * the scripts' fields filled in before any script wakes. Obj, Many, Components and One make named
 * objects, and Wire, Sound and Clip make the buttons, clips and animation clips that the scene
 * methods hand to scripts. Host commands reach objects by the names given here, so those names are
 * the host's vocabulary. Arrays get names with an index suffix, such as Innocents[3]. The position
 * of a name in Order is the build index that Engine.Load and Application.LoadLevel use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the editor's scene files would hold them, with each
/// script's fields set as the inspector would. Data and wiring only: the game logic is the
/// scripts' own.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The build order: Application.LoadLevel reaches a scene by its name or its index here.
	/// </summary>
	public static readonly string[] Order = { "Menu", "MainMenu", "Level 1", "InAppPurchase", "Missions", "GameOver" };

	/// <summary>
	/// Called through the builder that Host.Start registers, after Engine.Load has cleared the
	/// previous scene. Awake and Start run only after this returns, so every field set here is in
	/// place by then. Any name without a case, such as InAppPurchase, leaves the scene empty.
	/// </summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "Menu":
				Menu();
				break;
			case "MainMenu":
				MainMenuScene();
				break;
			case "Level 1":
				Level();
				break;
			case "Missions":
				MissionsScene();
				break;
			case "GameOver":
				GameOverScene();
				break;
		}
	}

	/// <summary>
	/// The position is set before parenting and is given in world terms. Host.Find matches this
	/// exact name and returns the first object in the scene's list that has it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// Each object is named with an index suffix at the origin and has no parent. For example,
	/// Many("Images", 7) gives Images[0] to Images[6], and a count of 0 gives an empty array.
	/// </summary>
	static GameObject[] Many(string name, int count)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = Obj(name + "[" + i + "]");
		}
		return list;
	}

	/// <summary>
	/// Uses the same naming as Many, with one new T component on each new object.
	/// </summary>
	static T[] Components<T>(string name, int count) where T : Component, new()
	{
		T[] list = new T[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = Obj(name + "[" + i + "]").AddComponent<T>();
		}
		return list;
	}

	static T One<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The clip holds only a name, so it exists for scripts to assign and play.
	/// </summary>
	static AudioClip Sound(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Registers the clip on the Animation under its own name, so a script can play it by that
	/// name.
	/// </summary>
	static AnimationClip Clip(Animation animation, string name)
	{
		AnimationClip clip = new AnimationClip { name = name };
		animation.AddClip(clip, name);
		return clip;
	}

	/// <summary>
	/// onClick is bound to the method of this script instance. The host's click command finds the
	/// button by the object name given here.
	/// </summary>
	static Button Wire(string name, GameObject canvas, System.Action onClick)
	{
		Button button = One<Button>(name, canvas);
		button.onClick = onClick;
		return button;
	}

	/// <summary>
	/// Scene 0, which Host.Start loads first. The yes/no and rate/later buttons are children of
	/// their window canvases, so they are active only while their window is.
	/// </summary>
	static void Menu()
	{
		GameObject canvas = One<Canvas>("canvas").gameObject;
		GameObject host = Obj("mainmenu");
		host.AddComponent<AudioSource>().clip = Sound("menu music");
		mainmenu menu = host.AddComponent<mainmenu>();
		menu.sound_touch = Sound("click");
		menu.exitwind = One<Canvas>("exitwind");
		menu.ratewind = One<Canvas>("ratewind");
		menu.playbtn = Wire("playbtn", canvas, menu.play);
		menu.morebtn = Wire("morebtn", canvas, menu.moregames);
		menu.ratebtn = Wire("ratebtn", canvas, menu.ratewind1);
		menu.exitbtn = Wire("exitbtn", canvas, menu.exit);
		menu.volumeBtn = Wire("volumeBtn", canvas, menu.triggerAudio);
		// The volume button's image starts with a sprite named "on".
		menu.volumeBtn.gameObject.AddComponent<Image>().sprite = new Sprite { name = "on" };
		Wire("yes", menu.exitwind.gameObject, menu.yespressed);
		Wire("no", menu.exitwind.gameObject, menu.Nopressed);
		Wire("rate", menu.ratewind.gameObject, menu.rateUrl);
		Wire("later", menu.ratewind.gameObject, menu.later);
		Wire("facebook", canvas, menu.fbLink);
		Wire("settings", canvas, menu.settingWindow);
		Wire("tilt", canvas, menu.optTilt);
		Wire("steer", canvas, menu.optSteer);
		Wire("back", canvas, menu.back);
	}

	static void MainMenuScene()
	{
		MainMenu menu = One<MainMenu>("MainMenu");
		menu.guiSkin = new GUISkin();
		menu.EnableSaves = true;
		menu.EnableLevelChoice = true;
		menu.EnableCredits = true;
		menu.EnableLines = true;
		menu.Credits = "Made by the studio$Code and art$Thanks for playing";
	}

	/// <summary>
	/// The AudioSource shares the object with GameOver, so the script can find it there.
	/// </summary>
	static void GameOverScene()
	{
		GameObject host = Obj("GameOver");
		host.AddComponent<AudioSource>();
		GameOver gameOver = host.AddComponent<GameOver>();
		gameOver.guiSkin = new GUISkin();
		gameOver.gameOverMusic = Sound("game over music");
	}

	/// <summary>
	/// The creature layer of each wild animal: 13 snake, 14 elephant, 15 cheetah, 16 bear,
	/// 17 tiger, 18 lion; fighters take 19 wild human, 20 horse fighter and 21 dragon in turn.
	/// </summary>
	static readonly int[] wildLayers = { 18, 16, 17, 15, 14, 17, 14, 18, 16, 15, 13, 13 };

	/// <summary>
	/// Player is tagged "Player" and carries both PlayerController and LevelManager, which share
	/// its Animation, Rigidbody and AudioSource.
	/// </summary>
	static void Level()
	{
		GameObject player = Obj("Player");
		player.tag = "Player";
		player.AddComponent<AudioSource>();
		Animation animation = player.AddComponent<Animation>();
		player.AddComponent<Rigidbody>();
		PlayerController pc = player.AddComponent<PlayerController>();
		LevelManager lm = player.AddComponent<LevelManager>();
		pc.dirlight = Many("dirlight", 2);
		pc.idleAnimation = Clip(animation, "Idle");
		pc.runAnimation = Clip(animation, "Run");
		pc.jumpAnimation = Clip(animation, "Jump");
		pc.dieAnimation = Clip(animation, "Die");
		pc.attackAnimation = Clip(animation, "Attack1");
		pc.attackAnimation2 = Clip(animation, "Attack2");
		pc.attackAnimation3 = Clip(animation, "Attack3");
		pc.attackAnimation4 = Clip(animation, "Attack4");
		pc.attackAnimation5 = Clip(animation, "Attack5");
		pc.damageFromAttack = 10;
		pc.damageFromAttack2 = 15;
		pc.damageFromAttack3 = 20;
		pc.damageFromAttack4 = 25;
		pc.damageFromAttack5 = 30;
		pc.SoundOfAttack = Sound("bite");
		pc.SoundOfAttack2 = Sound("claw");
		pc.SoundOfAttack3 = Sound("roar");
		pc.SoundOfAttack4 = Sound("tail");
		pc.SoundOfAttack5 = Sound("stomp");
		pc.useAtack2 = pc.useAtack3 = pc.useAtack4 = pc.useAtack5 = true;
		One<EasyJoystick>("EasyJoystick");

		lm.Screentext = One<Text>("Screentext");
		lm.CongLevelscore = One<Text>("CongLevelscore");
		lm.LevelscorePause = One<Text>("LevelscorePause");
		lm.pauseTotalscoretext = One<Text>("pauseTotalscoretext");
		lm.faillevelscoretext = One<Text>("faillevelscoretext");
		lm.CongTotalscore = One<Text>("CongTotalscore");
		lm.Failtotalscore = One<Text>("Failtotalscore");
		// Makes 28 Text components, targettext[0] to targettext[27].
		lm.targettext = Components<Text>("targettext", 28);
		lm.fuel = One<Scrollbar>("fuel");
		lm.bar = One<Scrollbar>("bar");
		lm.CollectingBonusSound = Sound("bonus");
		lm.MenuScene = "Menu";
		lm.OurPlayer = player;
		lm.target = Obj("target", null, 0, 0, 2);
		lm.Images = Many("Images", 7);
		lm.PlayerHealth = 100;
		lm.blodParticles = Obj("blodParticles");
		lm.BloodParticle = Obj("BloodParticle");
		lm.backgroundeffect = Obj("backgroundeffect");
		lm.Cam1 = One<Camera>("Cam1");
		lm.Cam2 = One<Camera>("Cam2");
		lm.Cam2.transform.position = new Vector3(0, 10, -20);
		lm.soundwin = Sound("win");
		lm.soundfail = Sound("fail");
		lm.Canvases = Components<Canvas>("Canvases", 8);
		lm.questSystem = Obj("questSystem");
		lm.cfpp = Obj("cfpp");
		lm.Innocents = Many("Innocents", 25);
		// Innocents are spaced 3 apart along x at z = 10, so Innocents[0] sits at (0, 0, 10) and
		// Innocents[24] at (72, 0, 10).
		for (int i = 0; i < 25; i++)
		{
			lm.Innocents[i].transform.position = new Vector3(3 * i, 0, 10);
		}
		// Layers cycle from 8 to 12: i = 4 gives 12 and i = 5 gives 8 again. Innocents[16] to [18]
		// keep the default layer and no tag.
		for (int i = 0; i < 16; i++)
		{
			lm.Innocents[i].layer = 8 + i % 5;
		}
		// The tags run from Boat1 for Innocents[19] to Boat6 for Innocents[24].
		for (int i = 19; i < 25; i++)
		{
			lm.Innocents[i].tag = "Boat" + (i - 18);
		}
		lm.WildAnimal = new GameObject[12];
		// Wild animals line up at z = 30 + 10i, from 30 to 140, with each layer taken from
		// wildLayers.
		for (int i = 0; i < 12; i++)
		{
			lm.WildAnimal[i] = EnemyAt("WildAnimal[" + i + "]", wildLayers[i], i, 30 + 10 * i);
		}
		lm.Fighters = new GameObject[20];
		// Fighters go the other way, at z = -30 down to -220. Their layer 19 + i % 3 cycles
		// through 19, 20 and 21.
		for (int i = 0; i < 20; i++)
		{
			lm.Fighters[i] = EnemyAt("Fighters[" + i + "]", 19 + i % 3, i, -30 - 10 * i);
		}

		// The car's Animation holds Walk, Run and Death, and its blood transform and EnemyPlayer
		// are the car itself.
		GameObject car = Obj("carStop", null, 0, 0, -15);
		car.AddComponent<AudioSource>();
		Animation carAnimation = car.AddComponent<Animation>();
		Clip(carAnimation, "Walk");
		Clip(carAnimation, "Run");
		Clip(carAnimation, "Death");
		carStop stop = car.AddComponent<carStop>();
		// The minimalMove sits on the car's own object and is reached through ExampleClass5.
		stop.example5 = new carStop.ExampleClass5 { moveRef = car.AddComponent<SWS.minimalMove>() };
		stop.failWind = One<Canvas>("failWind");
		stop.sound_fail = Sound("car crash");
		stop.soundScreeming = Sound("car scream");
		stop.blood = car.transform;
		stop.EnemyPlayer = car;

		GameObject hud = One<Canvas>("hud").gameObject;
		eatbutton eat = One<eatbutton>("eatbutton");
		// The eat button's object is a child of the hud canvas, and its click calls EatButn on
		// this eatbutton.
		eat.eatbtn = Wire("eatbtn", hud, eat.EatButn).gameObject;

		MovingPlatform platform = One<MovingPlatform>("platform");
		// The platform runs from (0, 0, 200) toward (10, 0, 200) at speed 2.
		platform.transform.position = new Vector3(0, 0, 200);
		platform.PointToGo = new Vector3(10, 0, 200);
		platform.MovementSpeed = 2;
		One<Rotate>("rotator");
		ShowText show = One<ShowText>("showtext");
		show.go_Show = new GameObject[] { Obj("sign") };
		// The sign starts with its renderer disabled and the hint with its renderer enabled, so
		// there is one of each state to show and to hide.
		show.go_Show[0].AddComponent<Renderer>().enabled = false;
		show.go_Hide = new GameObject[] { Obj("hint") };
		show.go_Hide[0].AddComponent<Renderer>();
		One<move>("mover");
		// Makes one teleporter for each TeleportTarget, named "to" plus the kind, such as
		// toAnotherPlace. GameOver is in Order, so LoadLevel resolves it.
		TeleportOf(TeleportTarget.AnotherMainScene).AnotherSceneName = "GameOver";
		Teleport place = TeleportOf(TeleportTarget.AnotherPlace);
		place.AnotherPlaceCoordinates = new Vector3(50, 0, 50);
		place.EnablePlayerRotation = true;
		place.PlayerRotation = new Vector3(0, 90, 0);
		Teleport toObject = TeleportOf(TeleportTarget.AnotherObject);
		toObject.AnotherObject = Obj("anchor", null, 5, 0, 2);
		toObject.OffsetAboutObject = new Vector3(0, 1, 0);
		// The OpenURL teleporter gets only the sound and target that TeleportOf sets.
		TeleportOf(TeleportTarget.OpenURL);
		// These three objects are bare markers that carry only their tags.
		Obj("upstop").tag = "Upstop";
		Obj("stopfly").tag = "StopFly";
		Obj("stopup").tag = "STopUP";
	}

	/// <summary>
	/// Even ones are aggressive and idle; odd ones are passive and patrol 10 units along x.
	/// </summary>
	static GameObject EnemyAt(string name, int layer, int i, float z)
	{
		// An index of 3, for example, gives a passive enemy that patrols from its start toward x =
		// 10 on its own z row.
		GameObject go = Obj(name, null, 0, 0, z);
		go.layer = layer;
		go.AddComponent<AudioSource>();
		Animation animation = go.AddComponent<Animation>();
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.Agressive = i % 2 == 0;
		enemy.Movement = i % 2 == 0 ? movementType.Idle : movementType.MovingBetweenPoints;
		enemy.PointToGo = new Vector3(10, 0, z);
		enemy.MovementSpeed = 2;
		enemy.Health = 30;
		enemy.MaxHeath = 30;
		enemy.EnableRegeneration = true;
		enemy.RegenerationPerSecond = 1;
		enemy.Damage = 10;
		enemy.ScoreForKilling = 10;
		enemy.BonusesForKilling = 1;
		enemy.idleAnimation = Clip(animation, "idle");
		enemy.runAnimation = Clip(animation, "run");
		enemy.attackAnimation = Clip(animation, "attack");
		enemy.dieAnimation = Clip(animation, "die");
		enemy.sound_fail = Sound("enemy death");
		enemy.soundScreeming = Sound("scream");
		enemy.EnemyPlayer = go;
		enemy.target2 = go.transform;
		// The model and field are children named after the enemy, for example WildAnimal[0].model,
		// so they wake and deactivate with it.
		enemy.Objectwithanim = Obj(name + ".model", go);
		One<EnemyField>(name + ".field", go);
		return go;
	}

	static Teleport TeleportOf(TeleportTarget kind)
	{
		GameObject go = Obj("to" + kind);
		go.AddComponent<AudioSource>();
		Teleport teleport = go.AddComponent<Teleport>();
		teleport.TeleportTo = kind;
		teleport.TeleportationSound = Sound("teleport");
		return teleport;
	}

	/// <summary>
	/// German has its own Collider, so the trigger commands pass that one instead of adding a new
	/// one.
	/// </summary>
	static void MissionsScene()
	{
		GameObject german = Obj("german");
		Clip(german.AddComponent<Animation>(), "Jump Low");
		german.AddComponent<Collider>();
		Missions m = german.AddComponent<Missions>();
		m.german = german;
		m.ragdoll = Obj("ragdoll");
		m.setpower = Many("setpower", 10);
		m.Canvases = Components<Canvas>("Canvases", 10);
		m.enemy = Many("enemy", 11);
		// enemy[10] starts inactive, so it does not wake, and enter refuses it until something
		// activates it.
		m.enemy[10].SetActive(false);
		m.enemy2 = Many("enemy2", 6);
		m.enemy3 = Many("enemy3", 6);
		m.arowLoc = Many("arowLoc", 9);
		for (int i = 0; i < 9; i++)
		{
			// Arrow locations sit 20 apart at z = 100, from x = 0 to x = 160.
			m.arowLoc[i].transform.position = new Vector3(20 * i, 0, 100);
		}
		m.scoretext = One<Text>("scoretext");
		m.timetext = One<Text>("timetext");
		m.targettext = Many("targettext", 3);
		m.rhino = Obj("rhino").transform;
		m.joysticks = Obj("joysticks");
		m.soliders = Many("soliders", 10);
		m.cam = One<Camera>("cam");
		m.cam2 = One<Camera>("cam2");
		m.body2 = Obj("body2");
		m.blodParticles = Obj("blodParticles");
		m.walls = Many("walls", 4);
		Obj("dropper").layer = 10;

		dogsactive dogs = One<dogsactive>("dogsactive");
		// There are five of each, one for each gameplay.count value from 0 to 4.
		dogs.germanshepherds = Many("germanshepherds", 5);
		dogs.Cams = Many("Cams", 5);
		dogs.joysticks = Many("joysticks", 5);

		lookAt look = One<lookAt>("lookAt");
		look.enemy = new Transform[25];
		for (int i = 0; i < 25; i++)
		{
			// The 25 targets have x = 10i - 125: i = 0 gives -125, i = 12 gives -5, and i = 24
			// gives 115, all at z = 50.
			look.enemy[i] = Obj("lookAt.enemy[" + i + "]", null, 10 * i - 125, 0, 50).transform;
		}
	}
}
