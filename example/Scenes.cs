// The host's part of the scenes. Scenes are engine data, not written as files: the start builds in
// code the objects, names, tags and components that the scripts look up, with plain positions and
// stats, and keeps the prefabs out of the scene.
using System;
using UnityEngine;

/// <summary>
/// Builds every scene in code: each scene's objects, names, tags and components are created here,
/// and templates for later spawning are taken out of the scene before play.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One row of the levels table. The lambda registered in Start keeps the row, and LevelScene
	/// reads it only when the level's scene is built.
	/// </summary>
	class Level
	{
		public string name;
		/// <summary>
		/// LevelScene checks only for 1 and 2; any other value, 3 included, gets
		/// InstantiateZombieLv3.
		/// </summary>
		public int spawner;
		/// <summary>
		/// Each name goes through Enemy, where any name other than Zombie, Mummy, RockMonster or
		/// SandMonster becomes an Egypt enemy; spawner 1 uses only the first two entries.
		/// </summary>
		public string[] monsters;
		/// <summary>
		/// Each name goes through Weapon, which matches both 'AK-47' and 'AK 47'; names it does not
		/// match, such as 'Flame thrower' and 'Flame Thrower', get the FlameThrower stats.
		/// </summary>
		public string[] weapons;
	}

	// One row a level: its spawner (InstantiateZombieLv1, 2 or 3), its monsters in the spawner's
	// order and its weapons in slot order; level N uses UpgrageLvN.
	static Level[] levels = {
		new Level { name = "lv1", spawner = 1, monsters = new[] { "Zombie", "RockMonster" }, weapons = new[] { "Pistol", "AK-47", "Shotgun" } },
		new Level { name = "lv2", spawner = 2, monsters = new[] { "Mummy", "SandMonster" }, weapons = new[] { "Pistol", "Sniper Rifle", "Shotgun" } },
		new Level { name = "lv3", spawner = 3, monsters = new[] { "Zombie", "Mummy", "RockMonster" }, weapons = new[] { "Pistol", "Sniper Rifle", "Shotgun", "AK 47" } },
		new Level { name = "lv4", spawner = 2, monsters = new[] { "Mummy", "Egypt" }, weapons = new[] { "Pistol", "Shotgun", "Flame thrower", "Grenade" } },
		new Level { name = "lv5", spawner = 3, monsters = new[] { "Zombie", "SandMonster", "Egypt" }, weapons = new[] { "Pistol", "AK 47", "Shotgun", "Sniper Rifle", "Grenade", "Flame Thrower", "Mine", "Gatling Gun" } }
	};

	// Resets the engine, sets the screen to 800 x 480, registers the scenes and loads the main menu.
	public static void Start ()
	{
		// Reset comes first because it also empties the scene registry, so scenes registered
		// before it would be lost.
		Engine.Reset ();
		// GUI objects sit at the normalised point (0.5, 0.5), which hit tests scale by this size,
		// so their pixel insets are measured from pixel (400, 240).
		Screen.width = 800;
		Screen.height = 480;
		Register ("mainmenu", MainMenuScene);
		Register ("levelselect", LevelSelectScene);
		for (int i = 0; i < levels.Length; i++) {
			// The row and number are copied into locals made fresh on each pass, since the for
			// variable is shared by all passes; each lambda thus builds its own row, e.g. index 3
			// builds lv4 with number 4.
			Level level = levels [i];
			int number = i + 1;
			Register (level.name, () => LevelScene (level, number));
		}
		// LoadLevel only marks the menu as pending. The zero-length frame then builds it at its
		// end and sends Awake with no time passing, so the first input line meets a built menu,
		// whose Start runs in that line's frame.
		Application.LoadLevel ("mainmenu");
		Engine.Frame (0);
	}

	static void Register (string name, Action build)
	{
		// Engine calls this only when a pending load is carried out, after the old scene is
		// destroyed, so 'level' and the name print before any object of the new scene exists.
		Engine.RegisterScene (name, () => {
			Console.WriteLine ("level " + name);
			build ();
		});
	}

	// Buttons are stacked in the middle of the screen: play, rate, more games, share, quit.
	static void MainMenuScene ()
	{
		MenuCamera ();
		// Each button is 4 by 1 and the centres are 1.5 apart, leaving 0.5 between boxes.
		Button ("play-button", 0, 2, 4, 1);
		Button ("rate-button", 0, 0.5f, 4, 1);
		Button ("more-games-button", 0, -1, 4, 1);
		Button ("share", 0, -2.5f, 4, 1);
		Button ("quit-button", 0, -4, 4, 1);
		new GameObject ("MainMenu").AddComponent<MainMenu> ();
	}

	// Five level images in a row, lv3 to lv5 under lock overlays; start and back below them.
	static void LevelSelectScene ()
	{
		MenuCamera ();
		// Its text starts empty, so Program prints nothing for it until a script sets the text.
		new GameObject ("unlock-score").AddComponent<GUIText> ();
		for (int i = 1; i <= 5; i++) {
			// x = -9 + 3i places lv1 to lv5 at -6, -3, 0, 3 and 6; each box is 2 by 2, so
			// neighbours are 1 apart.
			GameObject image = Button ("lv" + i, -9 + 3 * i, 1, 2, 2);
			image.tag = "level-image";
			if (i >= 3) {
				// For lv3 to lv5 the image's collider starts disabled, and an unlock-lvN sprite is
				// laid at the same position.
				image.GetComponent<BoxCollider2D> ().enabled = false;
				Sprite ("unlock-lv" + i, -9 + 3 * i, 1);
			}
		}
		Button ("start-button", 3, -3, 3, 1).tag = "button";
		Button ("back-button", -3, -3, 3, 1).tag = "button";
		new GameObject ("SelectLevel").AddComponent<SelectLevel> ();
	}

	static void LevelScene (Level level, int number)
	{
		GameObject danbo = new GameObject ("danbo");
		danbo.AddComponent<Rigidbody> ();
		danbo.AddComponent<Animator> ();
		danbo.AddComponent<ParticleEmitter> ();
		// The default 1-unit box, with its centre raised 0.5, spans heights 0 to 1 above the
		// object's position; the enemies get the same box.
		danbo.AddComponent<BoxCollider> ().center = new Vector3 (0, 0.5f, 0);
		DanboHealth health = danbo.AddComponent<DanboHealth> ();
		health.health = 100;
		// gameOver, and below it the grenade and the mine, are prefabs: they are built here and
		// then taken out of the scene by Engine.Prefab, so they stay unwoken until cloned.
		health.gameOver = GameOverPrefab ();
		danbo.AddComponent<DanboMoving> ();
		Shoot shoot = danbo.AddComponent<Shoot> ();
		shoot.grenade = GrenadePrefab ();
		shoot.mine = MinePrefab ();
		danbo.AddComponent<DanboAnimator> ();
		danbo.AddComponent<TouchControl> ();
		// weapon, gun-fire and gunbullet sit 0.6 forward along z, at the box's centre height of
		// 0.5.
		GameObject weapons = Child (danbo, "weapon", new Vector3 (0, 0.5f, 0.6f));
		Child (danbo, "gun-fire", new Vector3 (0, 0.5f, 0.6f)).AddComponent<ParticleEmitter> ();
		Child (danbo, "gunbullet", new Vector3 (0, 0.5f, 0.6f)).AddComponent<ParticleEmitter> ();

		int count = level.weapons.Length;
		SwitchWeapon switchWeapon = new GameObject ("SwitchWeapon").AddComponent<SwitchWeapon> ();
		// maxSize is the last slot index, not the count: lv1's three weapons give 2.
		switchWeapon.maxSize = count - 1;
		// The arrays below are parallel and indexed by weapon slot. ammo is only sized here and
		// never filled, so every slot starts at 0.
		switchWeapon.weapon = new GameObject[count];
		switchWeapon.gunNameList = new string[count];
		switchWeapon.gunVoid = new string[count];
		switchWeapon.damage = new int[count];
		switchWeapon.accuracy = new float[count];
		switchWeapon.fireRate = new float[count];
		switchWeapon.maxAmmo = new int[count];
		switchWeapon.range = new int[count];
		switchWeapon.ammo = new int[count];
		for (int i = 0; i < count; i++) {
			GameObject weapon = Child (weapons, "weapon" + i, Vector3.zero);
			weapon.AddComponent<AudioSource> ();
			Weapon (switchWeapon, i, level.weapons [i]);
			// The check uses the Shoot method name rather than the weapon name, so every name that
			// falls to Weapon's last branch gets the emitter and the Flame script.
			if (switchWeapon.gunVoid [i] == "FlameThrower") {
				weapon.AddComponent<ParticleEmitter> ().maxEnergy = 1;
				weapon.AddComponent<Flame> ();
			}
		}

		Gui ("fire-button");
		Gui ("next-weapon");
		Gui ("previous-weapon");
		Gui ("moving-round");
		Gui ("moving-round-in");
		Text ("weapon-info");
		Gui ("pause-button");
		GameObject pauseMenu = new GameObject ("pause-menu");
		pauseMenu.transform.position = new Vector3 (0.5f, 0.5f, 0);
		// Both children take the pause menu's point (0.5, 0.5). On 800 x 480, resume therefore
		// covers x 336 to 464 and y 260 to 324, and main menu covers y 156 to 220.
		Child (pauseMenu, "resume-button", Vector3.zero).AddComponent<GUITexture> ().pixelInset = new Rect (-64, 20, 128, 64);
		Child (pauseMenu, "main-menu-button", Vector3.zero).AddComponent<GUITexture> ().pixelInset = new Rect (-64, -84, 128, 64);
		Gui ("blood-bar").AddComponent<BloodBar> ();
		Gui ("blood");

		GameObject notice = Text ("upgrage-text");
		// Level number 5, and any higher number, gets UpgrageLv5.
		if (number == 1)
			notice.AddComponent<UpgrageLv1> ();
		else if (number == 2)
			notice.AddComponent<UpgrageLv2> ();
		else if (number == 3)
			notice.AddComponent<UpgrageLv3> ();
		else if (number == 4)
			notice.AddComponent<UpgrageLv4> ();
		else
			notice.AddComponent<UpgrageLv5> ();

		// The enemies come from in front of the hero.
		Vector3[] spawns = { new Vector3 (0, 0, 15), new Vector3 (-3, 0, 12), new Vector3 (0, 0, 12), new Vector3 (3, 0, 12) };
		// The same four points go to these spawn-position objects and, for spawners 2 and 3, to
		// spawnPosition.
		for (int i = 0; i < spawns.Length; i++)
			new GameObject ("spawn-position" + i).transform.position = spawns [i];
		GameObject[] monsters = new GameObject[level.monsters.Length];
		// One prefab per name, in the row's order; the spawners receive the array in that order.
		for (int i = 0; i < monsters.Length; i++)
			monsters [i] = Enemy (level.monsters [i]);
		GameObject wave = Text ("wave-text");
		wave.AddComponent<AudioSource> ();
		if (level.spawner == 1) {
			// InstantiateZombieLv1 takes two single prefabs rather than an array: zom is the first
			// monster and monster is the second.
			InstantiateZombieLv1 spawner = wave.AddComponent<InstantiateZombieLv1> ();
			spawner.zom = monsters [0];
			spawner.monster = monsters [1];
		} else if (level.spawner == 2) {
			InstantiateZombieLv2 spawner = wave.AddComponent<InstantiateZombieLv2> ();
			spawner.monster = monsters;
			spawner.spawnPosition = spawns;
		} else {
			InstantiateZombieLv3 spawner = wave.AddComponent<InstantiateZombieLv3> ();
			spawner.monster = monsters;
			spawner.spawnPosition = spawns;
		}

		GameObject stick = new GameObject ("Single Joystick");
		stick.tag = "joystick";
		GUITexture stickTexture = stick.AddComponent<GUITexture> ();
		// The joystick's inset is measured in pixels from the object's screen position, which this
		// code leaves unset.
		stickTexture.texture = new Texture ();
		stickTexture.pixelInset = new Rect (150, 150, 150, 150);
		stick.AddComponent<Joystick> ();
		new GameObject ("Pause").AddComponent<Pause> ();

		// Unlike MenuCamera, this one has no Camera component and no MainCamera tag, so
		// Camera.main finds nothing while a level is loaded.
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 10, -5);
		CameraControl follow = camera.AddComponent<CameraControl> ();
		follow.leftLimit = -20;
		follow.rightLimit = 20;
		follow.downLimit = -20;
		follow.upLimit = 20;

		Supply supply = new GameObject ("Supply").AddComponent<Supply> ();
		supply.supplyObject = SupplyPrefab ();
		// Five fixed points: four at the corners of a 4 by 4 square around the origin, and one at
		// z 3.
		supply.supplyPosition = new[] { new Vector3 (2, 0, 2), new Vector3 (-2, 0, 2), new Vector3 (2, 0, -2), new Vector3 (-2, 0, -2), new Vector3 (0, 0, 3) };
	}

	// Each weapon's stats: the Shoot method that fires it, damage, accuracy, fire rate, ammo, range.
	static void Weapon (SwitchWeapon s, int i, string name)
	{
		// Trace: 'Pistol' gives SingleBulletShoot, damage 25, accuracy 0.2, fire rate 0.5, max
		// ammo 0 and range 8. 'Grenade' and 'Mine' carry 0 damage and 0 range.
		s.gunNameList [i] = name;
		if (name == "Pistol")
			Stats (s, i, "SingleBulletShoot", 25, 0.2f, 0.5f, 0, 8);
		else if (name == "AK-47" || name == "AK 47")
			Stats (s, i, "SingleBulletShoot", 50, 0.1f, 0.15f, 60, 15);
		else if (name == "Shotgun")
			Stats (s, i, "ShotgunShoot", 30, 0.2f, 1, 20, 8);
		else if (name == "Sniper Rifle")
			Stats (s, i, "SingleBulletShoot", 100, 0, 2, 15, 30);
		else if (name == "Gatling Gun")
			Stats (s, i, "SingleBulletShoot", 30, 0.1f, 0.05f, 150, 15);
		else if (name == "Grenade")
			Stats (s, i, "Grenade", 0, 0, 1, 10, 0);
		else if (name == "Mine")
			Stats (s, i, "Mine", 0, 0, 1, 10, 0);
		else
			Stats (s, i, "FlameThrower", 0, 0, 0.2f, 30, 4);
	}

	static void Stats (SwitchWeapon s, int i, string method, int damage, float accuracy, float fireRate, int maxAmmo, int range)
	{
		// Fills slot i of each parallel array; the arrays must already be sized to the weapon
		// count, as LevelScene does, or these lines throw.
		s.gunVoid [i] = method;
		s.damage [i] = damage;
		s.accuracy [i] = accuracy;
		s.fireRate [i] = fireRate;
		s.maxAmmo [i] = maxAmmo;
		s.range [i] = range;
	}

	static GameObject Enemy (string name)
	{
		GameObject enemy = new GameObject (name);
		// Every kind is tagged zombie, whatever its name.
		enemy.tag = "zombie";
		Health health = enemy.AddComponent<Health> ();
		// Speed 1 moves the agent 1/30 of a unit in each 1/30 s frame, because Walk steps speed ×
		// deltaTime.
		enemy.AddComponent<NavMeshAgent> ().speed = 1;
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<Rigidbody> ();
		enemy.AddComponent<BoxCollider> ().center = new Vector3 (0, 0.5f, 0);
		enemy.AddComponent<ParticleEmitter> ();
		if (name == "Zombie") {
			enemy.AddComponent<Zombie> ();
			health.health = 50;
		} else if (name == "Mummy") {
			enemy.AddComponent<Mummy> ();
			health.health = 100;
		} else if (name == "RockMonster") {
			enemy.AddComponent<RockMonster> ();
			health.health = 300;
		} else if (name == "SandMonster") {
			enemy.AddComponent<SandMonster> ();
			health.health = 200;
		} else {
			enemy.AddComponent<Egypt> ();
			health.health = 300;
			GameObject smoke = Child (enemy, "smoke", Vector3.zero);
			ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter> ();
			// The smoke emits in every frame that its object is active in the scene, and reaches
			// maxEnergy × speed = 1 × 3 = 3 units. As a child, it leaves the scene with the prefab
			// and comes back in each clone.
			emitter.emit = true;
			emitter.localVelocity = new Vector3 (0, 0, 3);
			emitter.maxEnergy = 1;
			smoke.AddComponent<EgyptSmoke> ();
		}
		// The template leaves the scene together with its children, so it is never woken, updated
		// or hit; only its clones act.
		return Engine.Prefab (enemy);
	}

	static GameObject GameOverPrefab ()
	{
		GameObject gameOver = new GameObject ("GameOver");
		gameOver.transform.position = new Vector3 (0.5f, 0.5f, 0);
		gameOver.AddComponent<GUIText> ();
		gameOver.AddComponent<GameOver> ();
		Child (gameOver, "game-over", Vector3.zero).AddComponent<GUITexture> ();
		Child (gameOver, "gameover-mainmenu", Vector3.zero).AddComponent<GUITexture> ();
		return Engine.Prefab (gameOver);
	}

	static GameObject GrenadePrefab ()
	{
		GameObject grenade = new GameObject ("grenade");
		grenade.AddComponent<Grenade> ();
		grenade.AddComponent<Rigidbody> ();
		// A 0.3 box, smaller than the default 1-unit one.
		grenade.AddComponent<BoxCollider> ().size = new Vector3 (0.3f, 0.3f, 0.3f);
		grenade.AddComponent<MeshRenderer> ();
		grenade.AddComponent<AudioSource> ();
		Blast (grenade);
		return Engine.Prefab (grenade);
	}

	static GameObject MinePrefab ()
	{
		GameObject mine = new GameObject ("mine");
		mine.AddComponent<Mine> ();
		// As a trigger, the mine's box makes Engine send OnTriggerEnter to both objects when
		// another enabled box starts to overlap it.
		mine.AddComponent<BoxCollider> ().isTrigger = true;
		mine.AddComponent<MeshRenderer> ();
		mine.AddComponent<AudioSource> ();
		Blast (mine);
		return Engine.Prefab (mine);
	}

	// The explosion's particles reach 5 units.
	static void Blast (GameObject go)
	{
		ParticleEmitter blast = go.AddComponent<ParticleEmitter> ();
		blast.localVelocity = new Vector3 (0, 0, 5);
		blast.maxEnergy = 1;
	}

	static GameObject SupplyPrefab ()
	{
		GameObject supply = new GameObject ("supply");
		supply.AddComponent<RandomSupply> ();
		supply.AddComponent<AudioSource> ();
		return Engine.Prefab (supply);
	}

	static void MenuCamera ()
	{
		GameObject camera = new GameObject ("Main Camera");
		// The tag lets Camera.main find this camera on the menu screens.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<Camera> ();
	}

	static GameObject Sprite (string name, float x, float y)
	{
		GameObject sprite = new GameObject (name);
		sprite.transform.position = new Vector3 (x, y, 0);
		sprite.AddComponent<SpriteRenderer> ();
		return sprite;
	}

	static GameObject Button (string name, float x, float y, float width, float height)
	{
		GameObject button = Sprite (name, x, y);
		button.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return button;
	}

	// GUI objects sit at the screen's centre; their scripts place them by pixel inset.
	static GameObject Gui (string name)
	{
		GameObject gui = new GameObject (name);
		gui.transform.position = new Vector3 (0.5f, 0.5f, 0);
		// Each GUI element gets a blank Texture object of its own.
		gui.AddComponent<GUITexture> ().texture = new Texture ();
		return gui;
	}

	static GameObject Text (string name)
	{
		GameObject text = new GameObject (name);
		text.transform.position = new Vector3 (0.5f, 0.5f, 0);
		text.AddComponent<GUIText> ();
		return text;
	}

	static GameObject Child (GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject (name);
		// The parent is set before the offset, so the offset is applied relative to the parent
		// whatever the parent setter does to the old position.
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
}
