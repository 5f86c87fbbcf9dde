/*
 * Runs the main menu as a small state machine in which the integer PanelNo picks which of five UI
 * panels is shown. Button handlers only change PanelNo, and Update applies the matching alpha and
 * scale tweens on every frame. Start sets up ads, analytics and music, and it chooses the first
 * panel from GameManager.isCompleted. While a level list is showing, Update also reads saved
 * PlayerPrefs flags to choose each level's locked or unlocked marker. Each level loader stores the
 * chosen level in a static field, shows an interstitial and the loading sprite, and then starts
 * loading the gameplay scene asynchronously.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class MenuManager : MonoBehaviour
{
	public UIPanel MenuPanel;
	public UIPanel MusicPanel;
	public UIPanel ScenesPanel;
	public UIPanel SceneOnePanel;
	public UIPanel EscapePanel;

	/// <summary>
	/// Each Locked/Unlocked pair is toggled together, so exactly one of the two objects is active
	/// after Update visits the level list that owns it. Level one of each scene has no pair here.
	/// </summary>
	public GameObject Level2Locked;
	public GameObject Level2Unlocked;

	public GameObject Level3Locked;
	public GameObject Level3Unlocked;

	public GameObject Level4Locked;
	public GameObject Level4Unlocked;

	public GameObject Level5Locked;
	public GameObject Level5Unlocked;

	public GameObject Level6Locked;
	public GameObject Level6Unlocked;

	public GameObject Level7Locked;
	public GameObject Level7Unlocked;

	public GameObject Level8Locked;
	public GameObject Level8Unlocked;

	public GameObject Level9Locked;
	public GameObject Level9Unlocked;

	public GameObject Level10Locked;
	public GameObject Level10Unlocked;

	public GameObject S2Level2Locked;
	public GameObject S2Level2Unlocked;

	public GameObject S2Level3Locked;
	public GameObject S2Level3Unlocked;

	public GameObject S2Level4Locked;
	public GameObject S2Level4Unlocked;

	public GameObject S2Level5Locked;
	public GameObject S2Level5Unlocked;

	public GameObject S2Level6Locked;
	public GameObject S2Level6Unlocked;
	
	/// <summary>
	/// Panel codes: 0 is the main menu, 1 the scene list, 2 music, 3 the scene-one level list, 4
	/// the scene-two level list and 5 the escape panel. Update changes nothing for a value with no
	/// case. Start overwrites any value set in the Inspector.
	/// </summary>
	public int PanelNo;
	
	/// <summary>
	/// These are static, so the chosen level number outlives this menu object when the gameplay
	/// scene replaces the menu.
	/// </summary>
	public static int SceneOneLevelNo;
	public static int SceneTwoLevelNo;

	/// <summary>
	/// Start hides this object, and each level loader shows it while the async load runs.
	/// </summary>
	public GameObject LoadingSprite;

	void Start(){
	
		// Unity Ads is initialised only where the platform supports it. Otherwise the code only
		// logs a message.
		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);

		} else {
			Debug.Log("Platform not supported");
		}

		// Requests an interstitial at menu start, before any loader calls ShowInterstitialAd.
		AdmobAd.Instance ().LoadInterstitialAd (true);

		// The screen is logged only when an analytics instance exists, so the menu still runs
		// without one.
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("Main Menu");			
		}
		LoadingSprite.gameObject.SetActive (false);

		// Needs an AudioSource on this same object. GetComponent would return null without one and
		// the call would throw.
		this.GetComponent<AudioSource> ().Play ();
		PlayerPrefs.GetInt ("TotalCoins");

		// When the completion flag is set, the menu opens straight on the scene-one level list (3)
		// instead of the main menu (0).
		if (GameManager.isCompleted) {
						PanelNo = 3;
				} else {
						PanelNo = 0;
				}
		}
	void Update () {

			// GetKey is true on every frame the key is held, and Unity maps the Android back
			// button to Escape. While it is held, the escape panel overrides any panel a button
			// has just chosen.
			if (Input.GetKey (KeyCode.Escape)) {

						PanelNo = 5;
				}
		// The tweens are re-issued on every frame rather than once per change, so the visible
		// panel always follows the current PanelNo.
		switch (PanelNo) {
		case(0):

			// Only this case sets timeScale back to 1. The other panels leave it as they find it.
			Time.timeScale = 1;

			MenuPanel.GetComponent<TweenAlpha> ().PlayForward ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayReverse ();

			MenuPanel.GetComponent<TweenScale> ().PlayForward ();
			MusicPanel.GetComponent<TweenScale> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenScale> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayReverse ();
			EscapePanel.GetComponent<TweenScale> ().PlayReverse ();
			break;

		case(1):

			MenuPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayForward ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			
			MenuPanel.GetComponent<TweenScale> ().PlayReverse ();
			MusicPanel.GetComponent<TweenScale> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenScale> ().PlayForward ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayReverse ();
			EscapePanel.GetComponent<TweenScale> ().PlayReverse ();

			break;

		case(2):
			
			MenuPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayForward ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayReverse ();

			MenuPanel.GetComponent<TweenScale> ().PlayReverse ();
			MusicPanel.GetComponent<TweenScale> ().PlayForward ();
			ScenesPanel.GetComponent<TweenScale> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayReverse ();
			EscapePanel.GetComponent<TweenScale> ().PlayReverse ();

			break;

		case(3):
			
			MenuPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayForward ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayReverse ();

			MenuPanel.GetComponent<TweenScale> ().PlayReverse ();
			MusicPanel.GetComponent<TweenScale> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenScale> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayForward ();
			EscapePanel.GetComponent<TweenScale> ().PlayReverse ();

			#region Scene 1 Levels
			
			// PlayerPrefs.GetInt returns 0 for a missing key, and only an exact 1 unlocks. For
			// example, on a fresh install "S1L2" is absent, so 0 != 1 and Level2Locked is shown. A
			// stored 2 would also show as locked.
			if(PlayerPrefs.GetInt("S1L2") == 1){
				Level2Locked.gameObject.SetActive(false);
				Level2Unlocked.gameObject.SetActive(true);
			}
			else{
				Level2Locked.gameObject.SetActive(true);
				Level2Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L3") == 1){
				Level3Locked.gameObject.SetActive(false);
				Level3Unlocked.gameObject.SetActive(true);
			}
			else{
				Level3Locked.gameObject.SetActive(true);
				Level3Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L4") == 1){
				Level4Locked.gameObject.SetActive(false);
				Level4Unlocked.gameObject.SetActive(true);
			}
			else{
				Level4Locked.gameObject.SetActive(true);
				Level4Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L5") == 1){
				Level5Locked.gameObject.SetActive(false);
				Level5Unlocked.gameObject.SetActive(true);
			}
			else{
				Level5Locked.gameObject.SetActive(true);
				Level5Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L6") == 1){
				Level6Locked.gameObject.SetActive(false);
				Level6Unlocked.gameObject.SetActive(true);
			}
			else{
				Level6Locked.gameObject.SetActive(true);
				Level6Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L7") == 1){
				Level7Locked.gameObject.SetActive(false);
				Level7Unlocked.gameObject.SetActive(true);
			}
			else{
				Level7Locked.gameObject.SetActive(true);
				Level7Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L8") == 1){
				Level8Locked.gameObject.SetActive(false);
				Level8Unlocked.gameObject.SetActive(true);
			}
			else{
				Level8Locked.gameObject.SetActive(true);
				Level8Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L9") == 1){
				Level9Locked.gameObject.SetActive(false);
				Level9Unlocked.gameObject.SetActive(true);
			}
			else{
				Level9Locked.gameObject.SetActive(true);
				Level9Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S1L10") == 1){
				Level10Locked.gameObject.SetActive(false);
				Level10Unlocked.gameObject.SetActive(true);
			}
			else{
				Level10Locked.gameObject.SetActive(true);
				Level10Unlocked.gameObject.SetActive(false);
			}
			
			#endregion

			break;

		// Every panel's tweens play in reverse here and none play forward. This case only
		// refreshes the scene-two lock markers.
		case(4):
			
			MenuPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayReverse ();

			MenuPanel.GetComponent<TweenScale> ().PlayReverse ();
			MusicPanel.GetComponent<TweenScale> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenScale> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayReverse ();
			EscapePanel.GetComponent<TweenScale> ().PlayReverse ();

			#region Scene 2 Levels
			
			// This follows the same rule as scene one but uses keys S2L2 to S2L6, so scene two has
			// markers for five levels.
			if(PlayerPrefs.GetInt("S2L2") == 1){
				S2Level2Locked.gameObject.SetActive(false);
				S2Level2Unlocked.gameObject.SetActive(true);
			}
			else{
				S2Level2Locked.gameObject.SetActive(true);
				S2Level2Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S2L3") == 1){
				S2Level3Locked.gameObject.SetActive(false);
				S2Level3Unlocked.gameObject.SetActive(true);
			}
			else{
				S2Level3Locked.gameObject.SetActive(true);
				S2Level3Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S2L4") == 1){
				S2Level4Locked.gameObject.SetActive(false);
				S2Level4Unlocked.gameObject.SetActive(true);
			}
			else{
				S2Level4Locked.gameObject.SetActive(true);
				S2Level4Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S2L5") == 1){
				S2Level5Locked.gameObject.SetActive(false);
				S2Level5Unlocked.gameObject.SetActive(true);
			}
			else{
				S2Level5Locked.gameObject.SetActive(true);
				S2Level5Unlocked.gameObject.SetActive(false);
			}
			
			if(PlayerPrefs.GetInt("S2L6") == 1){
				S2Level6Locked.gameObject.SetActive(false);
				S2Level6Unlocked.gameObject.SetActive(true);
			}
			else{
				S2Level6Locked.gameObject.SetActive(true);
				S2Level6Unlocked.gameObject.SetActive(false);
			}
			
			#endregion

			break;

		case(5):
			
			// The escape panel is the only panel played forward. Yes and No are the handlers that
			// leave or act on it.
			MenuPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			MusicPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenAlpha> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenAlpha> ().PlayReverse ();
			EscapePanel.GetComponent<TweenAlpha> ().PlayForward ();

			MenuPanel.GetComponent<TweenScale> ().PlayReverse ();
			MusicPanel.GetComponent<TweenScale> ().PlayReverse ();
			ScenesPanel.GetComponent<TweenScale> ().PlayReverse ();
			SceneOnePanel.GetComponent<TweenScale> ().PlayReverse ();
			EscapePanel.GetComponent<TweenScale> ().PlayForward ();

			break;
		}
	}
	/// <summary>
	/// Play and SceneOne both lead to the scene-one level list, value 3.
	/// </summary>
	public void Play(){
		PanelNo = 3;
		}
	public void Music(){
		PanelNo = 2;
	}
	public void Store(){
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public void RateUs(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.samplestudio.game");
	}
	/// <summary>
	/// Values 10 and 4 step back to the scene list (1), and every other value goes to the main
	/// menu. For example, Back from scene-two levels (4) gives 1, while Back from scene-one levels
	/// (3) or from the scene list (1) gives 0.
	/// </summary>
	public void Back(){
		if(PanelNo == 10 || PanelNo == 4){
			PanelNo = 1;
		}
		else
			PanelNo = 0;
	}

	public void SceneOne(){
		PanelNo = 3;
	}
	public void SceneTwo(){
		PanelNo = 4;
	}
	/// <summary>
	/// Application.Quit has no effect in the editor. It only ends a built player.
	/// </summary>
	public void Yes(){
		Application.Quit();
	}
	/// <summary>
	/// Dismisses the escape panel and shows a Unity ad first if one is ready. If Escape is still
	/// held, Update sets PanelNo back to 5 on the next frame.
	/// </summary>
	public void No(){
				
			if (Advertisement.isReady ()) {
					Advertisement.Show (null);
			}
			PanelNo = 0;
	}
	/// <summary>
	/// The async load starts first, so the interstitial is requested and shown while the Inventory
	/// scene loads.
	/// </summary>
	public void Inventory(){
		Application.LoadLevelAsync ("Inventory");
		AdmobAd.Instance ().LoadInterstitialAd (true);
		AdmobAd.Instance ().ShowInterstitialAd ();
	}
	/// <summary>
	/// Opens an external page in the system browser. The menu state is left unchanged.
	/// </summary>
	public void FbLink(){
		Application.OpenURL("https://www.facebook.com/Sample-Studio-0000000000");
	}
	public void TwitterLink(){
	}

	#region Scene 1 Loaders

	/// <summary>
	/// Every scene-one loader follows the same steps: show an interstitial, swap the level list for
	/// the loading sprite, store the level number, then load "scene1". Only the number differs
	/// between them.
	/// </summary>
	public void LoadS1L1(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		// GameObject.Find only returns active objects. An active object named "LevelsOne" must
		// therefore exist, or this line throws before the level number is stored and before the
		// load begins.
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		// The level number is set before the load starts, so it is already in place when the new
		// scene begins.
		SceneOneLevelNo = 1;	
		// The returned AsyncOperation is not kept, so the menu keeps updating until Unity switches
		// scenes.
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L2(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 2;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L3(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 3;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L4(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 4;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L5(){
		AdmobAd.Instance ().ShowInterstitialAd ();	
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 5;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L6(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 6;
		Application.LoadLevelAsync ("scene1");

	}
	public void LoadS1L7(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 7;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L8(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 8;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L9(){
		AdmobAd.Instance ().ShowInterstitialAd ();	
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 9;
		Application.LoadLevelAsync ("scene1");
	}
	public void LoadS1L10(){
		AdmobAd.Instance ().ShowInterstitialAd ();	
		GameObject.Find ("LevelsOne").gameObject.SetActive (false);
		LoadingSprite.gameObject.SetActive (true);
		SceneOneLevelNo = 10;
		Application.LoadLevelAsync ("scene1");
	}

	#endregion


	#region Scene 2 Loaders

	/// <summary>
	/// The scene-two loaders match the scene-one ones, except that they leave "LevelsOne" alone and
	/// load "scene2".
	/// </summary>
	public void LoadS2L1(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 1;	
		Application.LoadLevelAsync ("scene2");
	}
	public void LoadS2L2(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 2;
		Application.LoadLevelAsync ("scene2");
	}
	public void LoadS2L3(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 3;
		Application.LoadLevelAsync ("scene2");
	}
	public void LoadS2L4(){
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 4;
		Application.LoadLevelAsync ("scene2");
	}
	public void LoadS2L5(){
		AdmobAd.Instance ().ShowInterstitialAd ();	
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 5;
		Application.LoadLevelAsync ("scene2");
	}
	public void LoadS2L6(){		
	
		// This is the only loader that logs an analytics screen, and it does so only when an
		// analytics instance exists.
		if (GoogleAnalytics.instance) {
						GoogleAnalytics.instance.LogScreen ("Level Six Scene Two");
		}
		AdmobAd.Instance ().ShowInterstitialAd ();
		LoadingSprite.gameObject.SetActive (true);
		SceneTwoLevelNo = 6;
		Application.LoadLevelAsync ("scene2");
		
	}
	#endregion

	}
