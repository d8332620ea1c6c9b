/*
 * Drives whole sessions through Play.Start and Play.Run, then checks the printed blocks and the
 * live scene. Every test begins with Play.Start, which reloads scene 0 from scratch. Game clicks
 * English on the first menu and then Start Game to reach gamescene. Objects are found by name,
 * path or tag in the scene. Prefabs are outside the scene, so they are reached through script
 * fields that hold them and cloned with Spawn. Frame counts become seconds at 60 frames a second
 * times timeScale.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/jobs.md, through Play's scenes and frame step, then the rules they rest on.
public class Jobs
{
	/// <summary>
	/// The first click picks English and loads menuscene at the end of that frame, and the second
	/// lands on Start Game in the new menu. Clicks are measured up from the bottom, so y 480 is 240
	/// down from the top in GUI space.
	/// </summary>
	static void Game()
	{
		Play.Start();
		Play.Run("1 click:600,480");
		Play.Run("1 click:600,480");
	}

	/// <summary>
	/// Accepts 'parent/child' paths, as used for the HUD buttons.
	/// </summary>
	static GameObject Obj(string name) => GameObject.Find(name);
	/// <summary>
	/// Counts scene objects only, so a prefab with the same tag is not included.
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	static healthScript PlayerHealth => Obj("player").GetComponent<healthScript>();
	static GameObject EnemyPrefab => Obj("enemyGenerator").GetComponent<enemyGenerator>().enemyprefab;

	static GameObject Spawn(GameObject prefab, float x, float y, float z)
	{
		var g = (GameObject)Object.Instantiate(prefab);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	[Theory]
	[InlineData("1 click:600,480", "menuscene")]
	[InlineData("1 click:600,360", "menuscene 1")]
	public void LanguageChoiceLoadsItsMenu(string click, string scene)
	{
		Play.Start();
		// One frame is enough, because the list holds the buttons of that frame's OnGUI pass.
		Assert.Contains("button English\nbutton Turkish\n", Play.Run("1"));
		Play.Run(click);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("1 click:600,480", "Start Game", "Rate Us", "Exit")]
	[InlineData("1 click:600,360", "UÇUŞA BAŞLA", "BİZE OY VERİN", "ÇIKIŞ")]
	public void MenuStartsRatesAndQuits(string language, string start, string rate, string exit)
	{
		Play.Start();
		Play.Run(language);
		Assert.Contains($"button {start}\nbutton {rate}\nbutton {exit}\n", Play.Run("1"));
		// The URL shows in the block of the frame that opened it and, once cleared, not in the
		// next one.
		Assert.Contains("\nurl http://play.google.com/store/apps/details?id=", Play.Run("1 click:600,360"));
		Assert.DoesNotContain("url", Play.Run("1"));
		// Run stops stepping once Quit is called, and the block then ends with 'quit'.
		Assert.EndsWith("quit\n", Play.Run("5 click:600,250"));
		// Start clears the quit flag, so the menu can be played again.
		Play.Start();
		Play.Run(language);
		Play.Run("1 click:600,480");
		Assert.Equal("gamescene", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsFlyTheClampedPlaneThatBanksAgainstTheCamera()
	{
		Game();
		Play.Run("60 RightArrow UpArrow");
		Transform player = Obj("player").transform;
		Assert.Equal((0.4f, 1.61f), (player.position.x, player.position.y));
		Assert.True(player.rotation.z > 0 && Camera.main.transform.rotation.z < 0);
		Play.Run("120 A DownArrow");
		Assert.Equal((-0.4f, 1.462245f), (player.position.x, player.position.y));
		Assert.True(player.rotation.z < 0 && Camera.main.transform.rotation.z > 0);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Rect missile = Obj("GuiObjects/missileGUi").GetComponent<GUITexture>().pixelInset, machine = Obj("GuiObjects/MACHINEgUN").GetComponent<GUITexture>().pixelInset;
		Assert.Equal((-320f, 128f, 128f, -160f, 128f, 128f), (missile.x, missile.width, missile.height, machine.x, machine.width, machine.height));
	}

	[Theory]
	[InlineData(false, -0.4f)]
	[InlineData(true, 0.4f)]
	public void TheMouseSteersUntilMobileTurnsItOff(bool mobile, float x)
	{
		(Play.isMouse, Play.isMobile) = (true, mobile);
		// The flags are read only when gamescene is built, so they are set before Game and cleared
		// straight after it, leaving later tests with the defaults.
		Game();
		(Play.isMouse, Play.isMobile) = (false, false);
		// x 1280 and x 0 are the right and left edges of the screen.
		Play.Run("1 mouse:1280,360");
		Assert.Equal(0.4f, Obj("player").transform.position.x);
		Play.Run("1 mouse:0,360");
		Assert.Equal(x, Obj("player").transform.position.x);
	}

	[Fact]
	public void TheMachineGunFiresBothGunsEveryElevenFramesWithItsSound()
	{
		Game();
		AudioSource sound = Obj("player").GetComponent<AudioSource>();
		// Ten frames with Space start the sound without a bullet; the eleventh fires one from each
		// gun, and eleven more frames fire another pair.
		Play.Run("10 Space");
		Assert.True(sound.isPlaying);
		Assert.Equal(0, Count("PlayerBullet"));
		Play.Run("1 Space");
		Assert.Equal(2, Count("PlayerBullet"));
		Play.Run("11 Space");
		Assert.Equal(4, Count("PlayerBullet"));
		Transform bullet = GameObject.FindGameObjectWithTag("PlayerBullet").transform;
		float z = bullet.position.z;
		Play.Run("1");
		Assert.False(sound.isPlaying);
		// One frame moves a bullet 0.05 along z, which is 3 units a second at 60 frames.
		Assert.Equal(z + 0.05f, bullet.position.z, 4);
		Play.Run("125");
		Assert.Equal(0, Count("PlayerBullet"));
		// the touch button, once the HUD is in place
		Play.Run("11 touch:1180,80");
		Assert.Equal(2, Count("PlayerBullet"));
		// past z -4 a bullet goes
		Spawn(Obj("player").GetComponent<playerPlaneControl>().bullet, 1, 1, -4.02f);
		Play.Run("2");
		Assert.Equal(2, Count("PlayerBullet"));
	}

	[Fact]
	public void TheSeekerHomesOnTheEnemyClosestToAPointAheadAndGoesWhenItHits()
	{
		Game();
		Play.Run("1");
		GameObject ahead = Spawn(EnemyPrefab, 0.6f, 1.44f, -8.6f), near = Spawn(EnemyPrefab, -0.9f, 1.44f, -10.5f);
		Play.Run("1 W");
		// This extra frame lets the new seeker's Start run, because Step starts only behaviours
		// that were in the scene when the frame began.
		Play.Run("1");
		GameObject missile = GameObject.FindGameObjectWithTag("seeker");
		Assert.Same(ahead, missile.GetComponent<seeker>().targetPlane);
		Play.Run("40");
		// Destroyed objects compare equal to null through Object's == operator, even though the
		// variables still hold them.
		Assert.True(ahead == null && missile == null && near != null);
		Assert.Equal(1, score.destroyed);
		Assert.Contains(Engine.scene, g => g.name == "smoke(Clone)");
	}

	[Fact]
	public void TheMissileCooldownCountsOnlyWhileTheKeyIsUp()
	{
		Game();
		Play.Run("60 W");
		Assert.Equal(1, Count("seeker"));
		Play.Run("49");
		Play.Run("1 W");
		// Forty-nine frames with W up, then one with W down, fire nothing. One more frame up lets
		// the touch on the missile pad fire, after fifty released frames in all.
		Assert.Equal(1, Count("seeker"));
		Play.Run("1");
		Play.Run("1 touch:1000,80");
		Assert.Equal(2, Count("seeker"));
	}

	[Fact]
	public void TheMissileButtonHidesDuringTheCooldownFromFiveSecondsOn()
	{
		Game();
		Play.Run("300");
		Transform button = Obj("GuiObjects/missileGUi").transform;
		Assert.Equal(1, button.position.x);
		Play.Run("1 W");
		Play.Run("6");
		Assert.Equal(22.05f, button.position.x);
		Play.Run("50");
		Assert.Equal(1, button.position.x);
	}

	[Fact]
	public void EnemiesArriveEveryThreeToFourSecondsFromSevenOn()
	{
		Game();
		// 415 frames are 6.92 s and bring no enemy yet; 10 more frames reach 7.08 s and bring one
		// near x 0.
		Play.Run("415");
		Assert.False(Obj("enemyGenerator").GetComponent<Renderer>().enabled);
		Assert.Equal(0, Count("enemy"));
		Play.Run("10");
		GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
		Assert.InRange(enemy.transform.position.x, -0.1f, 0.1f);
		// At 599 frames (9.98 s) there is still one enemy; at 665 frames (11.08 s) a second has
		// come.
		Play.Run("174");
		Assert.Equal(1, Count("enemy"));
		Play.Run("66");
		Assert.Equal(2, Count("enemy"));
	}

	[Fact]
	public void EnemyPlanesFlyFollowFireAndGo()
	{
		Game();
		GameObject enemy = Spawn(EnemyPrefab, 1, 1.5f, 0);
		Play.Run("1");
		// The enemy's first frame brings two enemy bullets, one per gun point.
		Assert.Equal(2, Count("EnemyBullet"));
		Assert.Matches("object enemy\\(Clone\\) .* texture camo[123]\n", Play.Run("59 RightArrow"));
		Vector3 p = enemy.transform.position, r = enemy.transform.rotation.eulerAngles;
		// Sixty frames take the enemy from z 0 to -2.5, which is 2.5 units a second toward the
		// player.
		Assert.Equal(-2.5f, p.z, 2);
		Assert.InRange(p.y, 1.462245f, 1.48f);
		Assert.Equal(8, r.z, 1);
		Assert.InRange(r.y, 170, 179);
		Assert.Equal(4, Count("EnemyBullet"));
		Play.Run("420");
		Assert.True(enemy == null);
		enemy = Spawn(EnemyPrefab, 1, 1.5f, -12.99f);
		Play.Run("1");
		Assert.True(enemy == null);
	}

	[Fact]
	public void EnemyBulletsFlyBackwardsForASecond()
	{
		Game();
		GameObject bulletPrefab = EnemyPrefab.GetComponent<EnemyPlaneAI>().bullet, bullet = Spawn(bulletPrefab, 1, 1, 0);
		Play.Run("30");
		// Thirty frames take the bullet from z 0 to -2.5, which is 5 units a second backwards
		// along z.
		Assert.Equal(-2.5f, bullet.transform.position.z, 3);
		Play.Run("32");
		Assert.True(bullet == null);
		Spawn(bulletPrefab, 1, 1, -12.95f);
		Play.Run("1");
		Assert.Equal(0, Count("EnemyBullet"));
	}

	[Fact]
	public void PlayerBulletsWearEnemiesDownToAKill()
	{
		Game();
		GameObject enemy = Spawn(EnemyPrefab, 1, 1.5f, -5);
		// The bullet is placed on the enemy, so their radii of 0.02 and 0.15 overlap on the first
		// Step.
		Spawn(Obj("player").GetComponent<playerPlaneControl>().bullet, 1, 1.5f, -5);
		Play.Run("1");
		Assert.Equal(0, enemy.GetComponent<healthScript>().health);
		Assert.Equal(0, Count("PlayerBullet"));
		Assert.Equal(2, Engine.scene.Count(g => g.name == "smoke(Clone)"));
		Play.Run("1");
		Assert.True(enemy == null);
		Assert.Equal(1, score.destroyed);
		Assert.Equal(20, cameraScript.shakeAmount);
		Assert.Contains(Engine.scene, g => g.name == "explosion(Clone)");
		Assert.Contains(Engine.scene, g => g.name == "shockwave(Clone)");
	}

	[Theory]
	[InlineData("enemy")]
	[InlineData("seeker")]
	public void ThePlayerDiesToAnEnemyOrASeeker(string what)
	{
		Game();
		Play.Run("1");
		GameObject prefab = what == "enemy" ? EnemyPrefab : Obj("player").GetComponent<playerPlaneControl>().seeker;
		Spawn(prefab, 0, 1.462245f, -11);
		// The clone spawns on the player's spot, so the two collide in this frame.
		Play.Run("1");
		Assert.Null(Obj("player"));
		Assert.Equal(0, Count("enemy"));
		Assert.Equal(0, score.destroyed);
		Assert.Equal(1, Engine.scene.Count(g => g.name == "explosion(Clone)"));
		// the game is over
		Assert.Contains("text \"|Health| :: 0 \"", Play.Run("6"));
		Assert.Equal(0.1f, Time.timeScale);
	}

	[Fact]
	public void EnemyBulletsCostTheNamedHealthOnTheHud()
	{
		Game();
		Play.Run("60");
		string block = Play.Run("1");
		Assert.Contains("text \"|Health| :: 100\"", block);
		Assert.Contains("text \"|Destroyed| :: 0\"", block);
		Assert.Contains("text \"|DISTANCE| :: 1\"", block);
		// Placed 0.05 in front of the player; seven frames later the health text reads 90.
		Spawn(EnemyPrefab.GetComponent<EnemyPlaneAI>().bullet, 0, 1.462245f, -10.95f);
		Assert.Contains("text \"|Health| :: 90\"", Play.Run("7"));
		Assert.Contains(Engine.scene, g => g.name == "smoke(Clone)");
		Play.Run("60");
		Assert.Contains("text \"|DISTANCE| :: 2\"", Play.Run("1"));
	}

	[Theory]
	[InlineData("1 click:640,540", "gamescene")]
	[InlineData("1 click:640,180", "giris")]
	public void GameOverSlowsTimeAndOffersReplayOrTheMenu(string click, string scene)
	{
		Game();
		Play.Run("1");
		PlayerHealth.health = 0;
		Play.Run("6");
		Assert.Equal(0.1f, Time.timeScale);
		// With timeScale at 0.1 each frame is 1/600 s, so these 170 frames plus the next 15 span
		// about 0.31 s of game time.
		Assert.DoesNotContain("button", Play.Run("170"));
		string block = Play.Run("15");
		Assert.Contains("button Replay Game\nbutton GO TO MainMenu\n", block);
		Assert.Contains("object GuiObjects GUI 44.000 44.000 44.000", block);
		Play.Run(click);
		Assert.Equal(scene, Application.loadedLevelName);
		Play.Run("1");
		// Only Play.Start resets timeScale in the host, so after the menu load it is still 0.1.
		Assert.Equal(scene == "gamescene" ? 1 : 0.1f, Time.timeScale);
	}

	[Fact]
	public void TheCameraMovesInShakesWithTheHudAndEscapeRestoresSpeed()
	{
		Game();
		Play.Run("130");
		// 130 frames bring the camera from z -13.5 to -12.3.
		Assert.True(Camera.main.transform.position == new Vector3(0, 1.668984f, -12.3f));
		Play.Run("1 S");
		Play.Run("1");
		Assert.Equal(24, cameraScript.shakeAmount);
		Assert.False(Camera.main.transform.position == new Vector3(0, 1.668984f, -12.3f));
		Assert.False(Obj("GuiObjects").transform.position == Vector3.zero);
		Play.Run("30");
		Assert.True(Camera.main.transform.position == new Vector3(0, 1.668984f, -12.3f));
		Assert.True(Obj("GuiObjects").transform.position == Vector3.zero);
		Time.timeScale = 0.1f;
		Play.Run("1 Escape");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheTerrainScrollsWrapsAndStopsWithThePlayer()
	{
		Game();
		Transform terrain = Obj("terrain1").transform;
		Play.Run("451");
		// After 451 frames terrain1 is at z 35, and one more frame moves it by 0.1, which is 6
		// units a second.
		Assert.Equal(35, terrain.position.z, 3);
		Assert.InRange(terrain.rotation.eulerAngles.y, 180, 199);
		Play.Run("1");
		Assert.Equal(34.9f, terrain.position.z, 3);
		PlayerHealth.health = 0;
		Play.Run("10");
		Assert.Equal(34.9f, terrain.position.z, 3);
	}

	[Fact]
	public void AFingerOnTheStickSteers()
	{
		Game();
		Play.Run("120");
		Play.Run("1 touch:200,120");
		// The x value is (200 - (20 + 100)) / 100 = 0.8 and the y value is (120 - 120) / 100 = 0;
		// the next touch at y 20 gives (20 - 120) / 100 = -1.
		Assert.Equal((0.8f, 0f), (Joystick.position.x, Joystick.position.y));
		Play.Run("1 touch:120,20");
		Assert.Equal(-1, Joystick.position.y);
		Play.Run("60 touch:200,120");
		Assert.Equal(0.4f, Obj("player").transform.position.x);
		Play.Run("1 touch:600,600");
		// A touch off the stick leaves zero, because Joystick resets position on each Update.
		Assert.Equal((0f, 0f), (Joystick.position.x, Joystick.position.y));
	}

	[Fact]
	public void EffectsShakeAndGoPropellersSpinTheHudSlidesInAndTheBarrierRemoves()
	{
		Game();
		Play.Run("1");
		Transform propeller = Obj("player/propeller").transform;
		// One frame turns the propeller 30 degrees about z.
		Assert.Equal(30, propeller.localRotation.eulerAngles.z, 3);
		GameObject smoke = Spawn(PlayerHealth.smoke, 5, 5, 5);
		Play.Run("170");
		Assert.True(smoke.transform.position == new Vector3(5, 5, 5));
		Play.Run("20");
		Assert.False(smoke.transform.position == new Vector3(5, 5, 5));
		Play.Run("175");
		Assert.True(smoke == null);
		Assert.Null(Obj("GuiObjects").GetComponent<scrollGuiContainer>());
		GameObject enemy = Spawn(EnemyPrefab, 0, 1.5f, -12.5f);
		// The enemy sits 0.1 from the barrier, which is within their radii of 0.15 + 0.2, so one
		// frame removes it while the barrier stays.
		Play.Run("1");
		Assert.True(enemy == null);
		Assert.NotNull(Obj("barrier"));
	}
}
