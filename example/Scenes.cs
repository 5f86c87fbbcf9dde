using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in build order with just the objects and fields that the scripts look
/// up or use, named as they look them up; the art is blank placeholders.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.AddScene ("Loading", () => Make<Loadings> ("Loadings"));
		Engine.AddScene ("Menu", Menu);
		Engine.AddScene ("scene1", Game);
		Engine.AddScene ("scene2", Game);
		Engine.AddScene ("Inventory", Shop);
	}

	static void Menu () {
		MenuManager menu = Make<MenuManager> ("MenuManager");
		menu.gameObject.AddComponent<AudioSource> ();
		Wire (menu);
		new GameObject ("LevelsOne");
	}

	static void Game () {
		GameManager game = Make<GameManager> ("GameManager");
		game.gameObject.AddComponent<AudioSource> ();
		game.player = Make<InputControl> ("FPS Player").gameObject;
		game.player.AddComponent<AudioListener> ();
		game.CFPP = Make<TouchController> ("CFPP").gameObject;
		game.MapCamera = new GameObject ("MapCamera");
		game.UGUIConvess = new GameObject ("UGUIConvess");
		game.HealthBar = Make<Slider> ("HealthBar");
		game.EnemyLeft = Make<Text> ("EnemyLeft");
		game.CoinsText = Make<Text> ("CoinsText");
		GamePlayGui gui = Make<GamePlayGui> ("GamePlayGui");
		gui.Pause = game.PausePanel = Panel ("PausePanel");
		gui.LevelComplet = game.LevelCompletPanel = Panel ("LevelCompletPanel");
		gui.Gameover = game.GameOverPanel = Panel ("GameOverPanel");
		string[] buttons = { "Resume", "Restart", "Menu", "Inventory1", "Next", "PlayAgain", "Menu1", "Inventory",
			"TryAgain", "OtherGames", "Menu2", "Inventory2" };
		for (int i = 0; i < buttons.Length; i++) {
			TweenPosition slide = Make<TweenPosition> (buttons [i]);
			slide.to = new Vector3 (0, 100 - 50 * (i % 4), 0);
			slide.from = slide.transform.position = slide.to + new Vector3 (-1000, 0, 0);
		}
		for (int i = 1; i <= 10; i++) {
			Make<DrawGizmos> ("Spawnpoint" + i).transform.position = new Vector3 (10 * i, 0, 20);
		}
		for (int i = 1; i <= 4; i++) {
			new GameObject ("StartPointLevel" + i).transform.position = new Vector3 (-10 * i, 1, 0);
		}
		GameObject health = Make<HealthText> ("HealthText").gameObject;
		UnityEngine.Object.Instantiate (health, new Vector3 (), Quaternion.identity);
		health.SetActive (false);
		Parts (Make<MergMeshes> ("MergMeshes").transform);
		Parts (Make<mergeMeshes> ("mergeMeshes").transform);
	}

	static void Shop () {
		Inventory shop = Make<Inventory> ("Inventory");
		shop.gameObject.AddComponent<AudioSource> ();
		Wire (shop);
		shop.MyCamera.AddComponent<Camera> ();
		for (int i = 1; i <= 7; i++) {
			Make<GunRotate> ("Gun" + i);
		}
	}

	static T Make<T> (string name) where T : Component {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// A hidden panel, with alpha and scale tweens from nothing to full.
	/// </summary>
	static UIPanel Panel (string name) {
		UIPanel panel = Make<UIPanel> (name);
		panel.alpha = 0;
		panel.gameObject.AddComponent<TweenAlpha> ();
		panel.gameObject.AddComponent<TweenScale> ();
		panel.transform.localScale = new Vector3 ();
		return panel;
	}

	/// <summary>
	/// Gives each public object or component field of the script an object named as the field, as
	/// the inspector's references would.
	/// </summary>
	static void Wire (MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			if (type == typeof(GameObject)) {
				field.SetValue (script, new GameObject (field.Name));
			} else if (type == typeof(UIPanel)) {
				field.SetValue (script, Panel (field.Name));
			} else if (type.IsSubclassOf (typeof(Component))) {
				field.SetValue (script, new GameObject (field.Name).AddComponent (type));
			}
		}
	}

	/// <summary>
	/// Two children, each holding one placeholder triangle, at different places.
	/// </summary>
	static void Parts (Transform parent) {
		for (int i = 0; i < 2; i++) {
			MeshFilter part = Make<MeshFilter> (parent.name + "Part" + (i + 1));
			part.transform.parent = parent;
			part.transform.position = new Vector3 (3 * i + 1, 0.5f, 0);
			part.sharedMesh = new Mesh {
				vertices = new[] { new Vector3 (0, 0, 0), new Vector3 (0, 0, 1.04f), new Vector3 (1.02f, 0, 0) },
				triangles = new[] { 0, 1, 2 }
			};
		}
	}
}
