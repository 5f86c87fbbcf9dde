/*
 * The tests drive the game's menu, level, shop and mesh scripts through Engine. Each opens a named
 * scene against a temporary prefs file, steps whole frames, and then checks which objects are
 * active, panel alpha, text written to the console and the lines saved to the prefs file. The
 * constructor captures Console output and resets the static level and coin fields. Dispose puts
 * the console back and deletes the prefs file, so no test inherits another's statics or saved
 * keys. All lookups read Engine.objects, so a test opens a scene before it looks anything up.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One short test for each thing the scripts do, then the rules they rest on, each driving them
/// through the scenes that the example builds, on a fresh prefs file.
/// </summary>
public class ScriptTests : IDisposable {

	/// <summary>
	/// Shown returns panels in argument order, so each expected array lists these panels in this
	/// same order.
	/// </summary>
	static readonly string[] MenuPanels = { "MenuPanel", "MusicPanel", "ScenesPanel", "SceneOnePanel", "EscapePanel" };

	/// <summary>
	/// Path.GetTempFileName creates a new empty file, and xunit builds a new instance for each
	/// test, so every test gets its own prefs file.
	/// </summary>
	readonly string prefs = Path.GetTempFileName ();
	/// <summary>
	/// Collects everything the scripts write to Console, such as the OpenURL and Gizmos lines that
	/// tests search afterwards.
	/// </summary>
	readonly StringWriter console = new StringWriter ();
	/// <summary>
	/// Captured before the constructor redirects Console, so Dispose can restore the real output.
	/// </summary>
	readonly TextWriter standardOut = Console.Out;

	public ScriptTests () {
		Console.SetOut (console);
		// These statics outlive any scene. A level number left over from one test would otherwise
		// choose the start point and enemies of the next.
		GameManager.isCompleted = false;
		GameManager.Coins = 0;
		MenuManager.SceneOneLevelNo = 0;
		MenuManager.SceneTwoLevelNo = 0;
		Scenes.Register ();
	}

	public void Dispose () {
		Console.SetOut (standardOut);
		File.Delete (prefs);
	}

	/// <summary>
	/// WriteAllLines replaces the old file with one "key=value" line per argument; with no
	/// arguments it leaves the file empty. The single frame lets the scene's first-frame work show
	/// before the test checks anything.
	/// </summary>
	void Open (string scene, params string[] savedPrefs) {
		File.WriteAllLines (prefs, savedPrefs);
		Engine.Open (prefs, scene);
		Engine.Frame ();
	}

	static void Run (float seconds) {
		// The frame count is seconds divided by FrameTime, rounded, so float error cannot drop a
		// frame. For example, if FrameTime were 1/60, Run(0.5f) would step 30 frames.
		for (int frame = 0; frame < Math.Round (seconds / Engine.FrameTime); frame++) Engine.Frame ();
	}

	static GameObject Object (string name) {
		// First throws when no object has the name, so a missing object fails at the lookup. When
		// names repeat, the earliest entry in Engine.objects wins.
		return Engine.objects.First (o => o.name == name);
	}

	static T Get<T> (string name) {
		return Object (name).GetComponent<T> ();
	}

	static float Alpha (string panel) {
		return Get<UIPanel> (panel).alpha;
	}

	static string[] Shown (params string[] panels) {
		// A panel counts only when its alpha is exactly 1, so a panel still fading in or out reads
		// as hidden.
		return panels.Where (panel => Alpha (panel) == 1).ToArray ();
	}

	string Saved (string key) {
		// Reads the file from disk, so it sees only what has been written there. The "=" in the
		// prefix keeps "S1L2" from matching an "S1L20" line. Returns null when no line matches.
		return File.ReadAllLines (prefs).FirstOrDefault (line => line.StartsWith (key + "="));
	}

	/// <summary>
	/// Each use looks the component up again, so after a scene is reopened these return the new
	/// scene's objects.
	/// </summary>
	static MenuManager Menu { get { return Get<MenuManager> ("MenuManager"); } }
	static GameManager Game { get { return Get<GameManager> ("GameManager"); } }
	static Inventory Shop { get { return Get<Inventory> ("Inventory"); } }

	[Fact]
	public void SplashLogsAsksForAnAdAndOpensTheMenuFourSecondsLater () {
		Open ("Loading");
		Assert.Contains ("Analytics: screen Loading", console.ToString ());
		Assert.Contains ("AdMob: interstitial asked for", console.ToString ());
		// Running 3.9 s and then 0.2 s more brackets the four-second delay before the menu loads.
		Run (3.9f);
		Assert.Equal ("Loading", Application.loadedLevelName);
		Run (0.2f);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuOpensOnTheMainPanelOrOnTheLevelListAfterNext () {
		Open ("Menu");
		Run (1);
		Assert.Contains ("Analytics: screen Main Menu", console.ToString ());
		Assert.False (Object ("LoadingSprite").activeSelf);
		Assert.True (Get<AudioSource> ("MenuManager").isPlaying);
		Assert.Equal (new[] { "MenuPanel" }, Shown (MenuPanels));
		// Set before reopening the menu; the menu then starts on SceneOnePanel instead of
		// MenuPanel.
		GameManager.isCompleted = true;
		Open ("Menu");
		Run (1);
		Assert.Equal (new[] { "SceneOnePanel" }, Shown (MenuPanels));
	}

	[Fact]
	public void MenuButtonsAndEscapeShowTheirPanels () {
		Open ("Menu");
		(Action, string)[] steps = {
			(Menu.Play, "SceneOnePanel"), (Menu.Music, "MusicPanel"), (Menu.SceneOne, "SceneOnePanel"),
			(() => Engine.HoldKey (KeyCode.Escape), "EscapePanel"), (Menu.No, "MenuPanel")
		};
		// After each action plus one second, exactly the listed panel must be the only one shown.
		// Escape comes from a held key rather than a button call.
		foreach ((Action click, string panel) in steps) {
			click ();
			Run (1);
			Assert.Equal (new[] { panel }, Shown (MenuPanels));
		}
		Menu.SceneTwo ();
		Run (1);
		// The scene-two list hides every listed panel, so the test checks it through its locked
		// marker instead.
		Assert.Empty (Shown (MenuPanels));
		Assert.True (Object ("S2Level2Locked").activeSelf);
		Menu.Yes ();
		Assert.True (Engine.quitRequested);
	}

	[Fact]
	public void BackGoesFromSceneTwoToTheScenesPanelAndElseToTheMainPanel () {
		Open ("Menu");
		Menu.SceneTwo ();
		Run (1);
		Menu.Back ();
		Run (1);
		Assert.Equal (new[] { "ScenesPanel" }, Shown (MenuPanels));
		Menu.Play ();
		Run (1);
		Menu.Back ();
		Run (1);
		Assert.Equal (new[] { "MenuPanel" }, Shown (MenuPanels));
	}

	[Fact]
	public void LevelListsShowUnlockedOnlyForKeysSetToOne () {
		// "S1L9=2" shows that only the value 1 unlocks a level, and S2L4 shows that the two scene
		// lists read separate keys.
		Open ("Menu", "S1L2=1", "S1L7=1", "S1L9=2", "S2L4=1");
		Menu.Play ();
		Engine.Frame ();
		// Levels 2 to 10 of scene one are checked; level 1 has no locked or unlocked pair here.
		for (int level = 2; level <= 10; level++) {
			bool open = level == 2 || level == 7;
			Assert.Equal (open, Object ("Level" + level + "Unlocked").activeSelf);
			Assert.Equal (!open, Object ("Level" + level + "Locked").activeSelf);
		}
		Menu.SceneTwo ();
		Engine.Frame ();
		for (int level = 2; level <= 6; level++) {
			Assert.Equal (level == 4, Object ("S2Level" + level + "Unlocked").activeSelf);
			Assert.Equal (level != 4, Object ("S2Level" + level + "Locked").activeSelf);
		}
	}

	[Fact]
	public void LoadersStoreTheLevelBeforeLoadingItsScene () {
		Open ("Menu");
		Menu.LoadS1L7 ();
		// These checks run before any frame, so the loader must show the loading sprite, hide the
		// list and store the level at once. The scene change only shows after Engine.Frame.
		Assert.True (Object ("LoadingSprite").activeSelf);
		Assert.False (Object ("LevelsOne").activeSelf);
		Assert.Equal (7, MenuManager.SceneOneLevelNo);
		Engine.Frame ();
		Assert.Equal ("scene1", Application.loadedLevelName);
		// Level 7 of scene one gives 7 enemies, level 6 of scene two gives 10, and level 3 of
		// scene two gives 4.
		Assert.Equal (7, Game.TotalEnemy);
		Open ("Menu");
		Menu.LoadS2L6 ();
		Assert.Equal (6, MenuManager.SceneTwoLevelNo);
		Assert.Contains ("Analytics: screen Level Six Scene Two", console.ToString ());
		Engine.Frame ();
		Assert.Equal ("scene2", Application.loadedLevelName);
		Assert.Equal (10, Game.TotalEnemy);
	}

	[Fact]
	public void LinksOpenTheirAddressesAndTheGameOnesRestoreTime () {
		Open ("Menu");
		Menu.Store ();
		Menu.RateUs ();
		Menu.FbLink ();
		Open ("scene1");
		foreach (Action link in new Action[] { Game.RateUS, Game.Other, Game.Dino, Game.Deer, Game.Motor }) {
			// Time is stopped before each game link so that the link's reset to 1 can be seen.
			Time.timeScale = 0;
			link ();
			Assert.Equal (1, Time.timeScale);
		}
		string[] opened = console.ToString ().Split ('\n').Where (line => line.StartsWith ("OpenURL https://")).ToArray ();
		// Three menu links plus five game links make eight; Distinct requires all eight addresses
		// to differ.
		Assert.Equal (8, opened.Distinct ().Count ());
	}

	[Fact]
	public void MenuInventoryOpensTheShop () {
		Open ("Menu");
		Menu.Inventory ();
		Engine.Frame ();
		Assert.Equal ("Inventory", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSetUpPlacesThePlayerAndSpawnsTheLevelsEnemies () {
		MenuManager.SceneOneLevelNo = 3;
		Open ("scene1");
		// Level 3 moves the player to StartPointLevel3 and places three Civilian3 clones on
		// Spawnpoint1 to 3, in that order. Level 6 spawns six Civilian2 clones.
		Assert.Equal (Object ("StartPointLevel3").transform.position, Object ("FPS Player").transform.position);
		Vector3[] spawned = Engine.objects.Where (o => o.name == "Civilian3(Clone)").Select (o => o.transform.position).ToArray ();
		Assert.Equal (new[] { 1, 2, 3 }.Select (i => Object ("Spawnpoint" + i).transform.position), spawned);
		MenuManager.SceneOneLevelNo = 6;
		Open ("scene1");
		Assert.Equal (6, Engine.objects.Count (o => o.name == "Civilian2(Clone)"));
		MenuManager.SceneTwoLevelNo = 3;
		Open ("scene2");
		Assert.Equal (4, Game.TotalEnemy);
	}

	[Fact]
	public void SoundOnTurnsTheListenersOnOrOffAndMutesTheGame () {
		foreach (bool on in new[] { true, false }) {
			File.WriteAllLines (prefs, new[] { "SoundOn=" + (on ? "True" : "False") });
			// Engine.Open is used without a frame, so the listener can be set opposite to the
			// stored value first; the first frame must then set it to match SoundOn.
			Engine.Open (prefs, "scene1");
			Get<AudioListener> ("FPS Player").enabled = !on;
			Engine.Frame ();
			Assert.Equal (on, Get<AudioListener> ("FPS Player").enabled);
			Assert.Equal (on ? 1 : 0, Get<AudioSource> ("GameManager").volume);
		}
	}

	[Fact]
	public void MissingSoundOnLeavesTheListenersAsTheyWere () {
		// With an empty prefs file, the listener keeps the value the test set and the game volume
		// stays 1.
		File.WriteAllText (prefs, "");
		Engine.Open (prefs, "scene1");
		Get<AudioListener> ("FPS Player").enabled = false;
		Engine.Frame ();
		Assert.False (Get<AudioListener> ("FPS Player").enabled);
		Assert.Equal (1, Get<AudioSource> ("GameManager").volume);
	}

	[Fact]
	public void HudShowsHealthEnemiesAndCoinsAndSavesTheCoins () {
		MenuManager.SceneOneLevelNo = 2;
		Open ("scene1", "TotalCoins=40");
		// Health 60 goes to the slider, level 2 shows 2 enemies left, and the coin text comes from
		// the saved TotalCoins.
		Get<HealthText> ("HealthText(Clone)").healthGui = 60;
		Engine.Frame ();
		Assert.Equal (60, Get<Slider> ("HealthBar").value);
		Assert.Equal ("2", Get<Text> ("EnemyLeft").text);
		Assert.Equal ("40", Get<Text> ("CoinsText").text);
		GameManager.Coins = 75;
		Engine.Frame ();
		Assert.Equal ("TotalCoins=75", Saved ("TotalCoins"));
		GameManager.Coins = 90;
		// Coins set after the last frame still reach the file, because quitting saves them too.
		Engine.Quit ();
		Assert.Equal ("TotalCoins=90", Saved ("TotalCoins"));
	}

	[Fact]
	public void WinShowsTheLevelCompletePanelLaterAndUnlocksTheNextLevel () {
		MenuManager.SceneOneLevelNo = 3;
		Open ("scene1");
		// After 2.4 s the next level is already unlocked but the panel is still hidden; by 3.4 s
		// it is shown and time is stopped.
		Game.TotalEnemy = 0;
		Run (2.4f);
		Assert.Equal ("S1L4=1", Saved ("S1L4"));
		Assert.Equal (0, Alpha ("LevelCompletPanel"));
		Run (1);
		Assert.Equal (1, Alpha ("LevelCompletPanel"));
		Assert.Equal (0, Time.timeScale);
		MenuManager.SceneOneLevelNo = 10;
		MenuManager.SceneTwoLevelNo = 2;
		// Winning level 10 of scene one unlocks the key "Scene2", and winning level 2 of scene two
		// unlocks S2L3, each within one frame.
		foreach ((string scene, string key) in new[] { ("scene1", "Scene2"), ("scene2", "S2L3") }) {
			Open (scene);
			Game.TotalEnemy = 0;
			Engine.Frame ();
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		}
	}

	[Fact]
	public void AfterAWinNextAndTheNextLevelRunAtNormalSpeed () {
		MenuManager.SceneOneLevelNo = 3;
		Open ("scene1");
		Game.TotalEnemy = 0;
		// 3.5 s passes the panel delay. The second win then shows that a later level's complete
		// panel still appears after Next has reset time.
		Run (3.5f);
		Game.Next ();
		Engine.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Menu.LoadS1L4 ();
		Engine.Frame ();
		Game.TotalEnemy = 0;
		Run (3.5f);
		Assert.Equal (1, Alpha ("LevelCompletPanel"));
	}

	[Fact]
	public void LowHealthShowsGameOverAndStopsTime () {
		Open ("scene1");
		// Health 4 is enough to end the game within one second.
		Get<HealthText> ("HealthText(Clone)").healthGui = 4;
		Run (1);
		Assert.Equal (1, Alpha ("GameOverPanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void HealthOfFiveWithNoEnemyLeftIsALossThatUnlocksNothing () {
		MenuManager.SceneOneLevelNo = 1;
		Open ("scene1");
		Get<HealthText> ("HealthText(Clone)").healthGui = 5;
		Game.TotalEnemy = 0;
		// With health 5 and no enemies left, only the game over panel shows and no S1L2 line is
		// written to the file.
		Run (4);
		Assert.Equal (new[] { "GameOverPanel" }, Shown ("PausePanel", "LevelCompletPanel", "GameOverPanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Saved ("S1L2"));
	}

	[Fact]
	public void PauseStopsTimeAndControlsAndResumeUndoesIt () {
		Open ("scene1");
		Game.OnPause ();
		Run (1);
		Assert.Equal (1, Alpha ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		// Pausing disables both input components and hides the map camera and UGUIConvess;
		// resuming brings all four back.
		Assert.False (Get<InputControl> ("FPS Player").enabled);
		Assert.False (Get<TouchController> ("CFPP").enabled);
		Assert.False (Object ("MapCamera").activeSelf || Object ("UGUIConvess").activeSelf);
		Game.OnResume ();
		Run (1);
		Assert.Equal (0, Alpha ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Get<InputControl> ("FPS Player").enabled && Get<TouchController> ("CFPP").enabled);
		Assert.True (Object ("MapCamera").activeSelf && Object ("UGUIConvess").activeSelf);
	}

	[Fact]
	public void EachPanelsButtonsSlideInOnceShownAndOutOnceHidden () {
		string[][] buttons = {
			new[] { "Resume", "Restart", "Menu", "Inventory1" },
			new[] { "Next", "PlayAgain", "Menu1", "Inventory" },
			new[] { "TryAgain", "OtherGames", "Menu2", "Inventory2" }
		};
		// Rows are the pause, level complete and game over panels. A row counts as slid in only
		// when every one of its tweens has reached factor 1.
		Func<int, bool> slidIn = panel => buttons [panel].All (b => Get<TweenPosition> (b).tweenFactor == 1);
		Open ("scene1");
		Game.OnPause ();
		Run (1.5f);
		Assert.Equal (new[] { true, false, false }, new[] { 0, 1, 2 }.Select (slidIn));
		Game.OnResume ();
		Run (1.5f);
		Assert.False (slidIn (0));
		Game.TotalEnemy = 0;
		// Four seconds covers the win delay plus the slide.
		Run (4);
		Assert.Equal (new[] { false, true, false }, new[] { 0, 1, 2 }.Select (slidIn));
		Open ("scene1");
		Get<HealthText> ("HealthText(Clone)").healthGui = 0;
		Run (1.5f);
		Assert.Equal (new[] { false, false, true }, new[] { 0, 1, 2 }.Select (slidIn));
	}

	[Fact]
	public void GameButtonsRestartOrLeaveAtNormalSpeed () {
		(Action click, string scene)[] buttons = {
			(() => Game.Restart (), "scene1"), (() => Game.Menu (), "Menu"), (() => Game.Inventory (), "Inventory")
		};
		// Each button is pressed while paused, with time at 0, and must leave the next scene
		// running at timeScale 1.
		foreach ((Action click, string scene) in buttons) {
			Open ("scene1");
			Game.OnPause ();
			Engine.Frame ();
			click ();
			Engine.Frame ();
			Assert.Equal (scene, Application.loadedLevelName);
			Assert.Equal (1, Time.timeScale);
		}
		Open ("scene1");
		// Next from a level that was never won still lands on the menu's SceneOnePanel.
		Game.Next ();
		Run (1);
		Assert.Equal (new[] { "SceneOnePanel" }, Shown (MenuPanels));
	}

	[Fact]
	public void ShopShowsOneGunWithItsNamePriceStatsAndTheCoins () {
		Open ("Inventory", "TotalCoins=120");
		Assert.True (Object ("Gun1").activeSelf);
		// The first gun is shown as free. One Next moves to Gun2, named "Shortgun", at 100 coins.
		Assert.Equal ("Free", Get<UILabel> ("NoOfCoins").text);
		Shop.Next ();
		Engine.Frame ();
		Assert.Equal (new[] { "Gun2" }, Enumerable.Range (1, 7).Select (i => "Gun" + i).Where (g => Object (g).activeSelf));
		Assert.Equal ("Shortgun", Get<UILabel> ("GunName").text);
		Assert.Equal ("100$", Get<UILabel> ("NoOfCoins").text);
		Assert.Equal ("120", Get<UILabel> ("YourCoins").text);
		Assert.Equal (70, Get<UISprite> ("AccSprite").width);
		Assert.True (Object ("BuyButton").activeSelf);
	}

	[Fact]
	public void ShopBrowsingStopsAtTheFirstAndLastGun () {
		Open ("Inventory");
		Shop.Previous ();
		// Previous at gun 0 stays at 0. Nine Nexts stop at index 6, the seventh and last gun.
		Assert.Equal (0, Shop.GunNo);
		for (int i = 0; i < 9; i++) {
			Shop.Next ();
			Engine.Frame ();
		}
		Assert.Equal (6, Shop.GunNo);
		Assert.Equal ("M9", Get<UILabel> ("GunName").text);
	}

	[Fact]
	public void BuyingTakesThePriceAndMarksTheGunEquiped () {
		Open ("Inventory", "TotalCoins=250");
		Shop.Next ();
		Engine.Frame ();
		Shop.BuyTheGun ();
		Engine.Frame ();
		// 250 coins minus the price of 100 leaves 150, and the ShortGun key is set to 1.
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ShortGun"));
		Assert.True (Object ("Equiped").activeSelf);
		Assert.False (Object ("BuyButton").activeSelf);
		Assert.Equal ("150", Get<UILabel> ("YourCoins").text);
	}

	[Fact]
	public void BuyingWithTooFewCoinsOrTheFreeGunChangesNothing () {
		Open ("Inventory", "TotalCoins=50");
		// Buying the free gun shows no message.
		Shop.BuyTheGun ();
		Assert.False (Object ("Opps").activeSelf);
		Shop.Next ();
		Engine.Frame ();
		Shop.BuyTheGun ();
		Assert.True (Object ("Opps").activeSelf);
		// The Opps message stays about one second: it is still up at 0.9 s and gone by 1.1 s, and
		// the coins and ShortGun key are unchanged.
		Run (0.9f);
		Assert.True (Object ("Opps").activeSelf);
		Run (0.2f);
		Assert.False (Object ("Opps").activeSelf);
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ShortGun"));
	}

	[Fact]
	public void ShopSliderZoomsMusicOnSetsTheVolumeAndMenuLeaves () {
		Open ("Inventory", "MusicOn=False");
		Get<UISlider> ("slider").value = 0.5f;
		Engine.Frame ();
		// A slider value of 0.5 gives a field of view of 50, and MusicOn=False gives a volume of
		// 0.
		Assert.Equal (50, Get<Camera> ("MyCamera").fieldOfView);
		Assert.Equal (0, Get<AudioSource> ("Inventory").volume);
		Shop.Menu ();
		Engine.Frame ();
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GunPreviewSpinsHalfADegreeAFrameAboutTheVerticalAxis () {
		Open ("Inventory");
		Run (1);
		Transform gun = Object ("Gun1").transform;
		// For a rotation about Y only, the angle is 2·atan2(y, w). The first second runs before
		// this so the reading starts mid-spin.
		double before = 2 * Math.Atan2 (gun.rotation.y, gun.rotation.w);
		Run (0.5f);
		double turned = (2 * Math.Atan2 (gun.rotation.y, gun.rotation.w) - before) * 180 / Math.PI;
		// At half a degree per frame, 15 degrees in 0.5 s means 30 frames. A zero x+z confirms the
		// spin stays about the vertical axis.
		Assert.Equal (15, turned, 3);
		Assert.Equal (0, gun.rotation.x + gun.rotation.z);
	}

	[Fact]
	public void MergMeshesBakesItsChildrenIntoItsOwnMeshAndHidesThem () {
		Open ("scene1");
		Mesh merged = Get<MeshFilter> ("MergMeshes").mesh;
		// The x values of six vertices from two parts, kept as given (2.02, 5.02), with triangle
		// indices following on in order.
		Assert.Equal (new[] { 1f, 1f, 2.02f, 4f, 4f, 5.02f }, merged.vertices.Select (v => v.x));
		Assert.Equal (new[] { 0, 1, 2, 3, 4, 5 }, merged.triangles);
		Assert.True (Object ("MergMeshes").activeSelf);
		Assert.False (Object ("MergMeshesPart1").activeSelf || Object ("MergMeshesPart2").activeSelf);

		// Raised to the parts' height, the merged mesh lies at its own height.
		Engine.Open (prefs, "scene1");
		Object ("MergMeshes").transform.position = new Vector3 (0, 0.5f, 0);
		Engine.Frame ();
		// Six zeros: one y value for each merged vertex.
		Assert.Equal (new float[6], Get<MeshFilter> ("MergMeshes").mesh.vertices.Select (v => v.y));
	}

	[Fact]
	public void MergeMeshesSnapsTheMergedMeshToATenthAndGivesItACollider () {
		Open ("scene1");
		Mesh merged = Get<MeshFilter> ("mergeMeshes").mesh;
		// The expected x values are 1, 2, 4 and 5, where the first merge had 2.02 and 5.02. Every
		// y is 0.5 and normals face up.
		float[] expected = { 1, 0.5f, 0, 1, 0.5f, 1, 2, 0.5f, 0, 4, 0.5f, 0, 4, 0.5f, 1, 5, 0.5f, 0 };
		float[] actual = merged.vertices.SelectMany (v => new[] { v.x, v.y, v.z }).ToArray ();
		Assert.Equal (expected.Length, actual.Length);
		// Each value is compared to four decimal places.
		Assert.All (expected.Zip (actual), pair => Assert.Equal (pair.First, pair.Second, 4));
		Assert.All (merged.normals, n => Assert.Equal (new Vector3 (0, 1, 0), n));
		Assert.Same (merged, Get<MeshCollider> ("mergeMeshes").sharedMesh);

		// With a MeshFilter of its own and raised to the parts' height.
		Engine.Open (prefs, "scene1");
		// An empty mesh on a MeshFilter the object already has is still replaced by the merged
		// mesh, and the collider shares it.
		Object ("mergeMeshes").AddComponent<MeshFilter> ().mesh = new Mesh ();
		Object ("mergeMeshes").transform.position = new Vector3 (0, 0.5f, 0);
		Engine.Frame ();
		merged = Get<MeshFilter> ("mergeMeshes").mesh;
		Assert.Equal (new float[6], merged.vertices.Select (v => v.y));
		Assert.Same (merged, Get<MeshCollider> ("mergeMeshes").sharedMesh);
	}

	[Fact]
	public void DrawGizmosMarksEachSpawnPointWithARedSphere () {
		Open ("scene1");
		Engine.DrawGizmos ();
		Assert.Contains ("Gizmos.DrawSphere center=(10, 0, 20) radius=1 color=RGBA(1, 0, 0, 1)", console.ToString ());
		// Ten red spheres of radius 1 are drawn, one per spawn point, including the one at (10, 0,
		// 20).
		Assert.Equal (10, console.ToString ().Split ('\n').Count (line => line.Contains ("radius=1 color=RGBA(1, 0, 0, 1)")));
	}
}
