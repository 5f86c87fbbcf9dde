/*
 * Runs one level of play. Start reads the chosen level from MenuManager, moves the player, spawns
 * that many enemies at named spawn points, and applies the sound and coin settings from
 * PlayerPrefs. Each frame, Update reads the player's health and the enemy count, refreshes the HUD
 * and saves the coins. It then turns low health or a zero count into a panel state held in
 * PanelNo. The switch at the end of Update maps PanelNo to which of the pause, level-complete and
 * game-over panels tweens in. The public button handlers only change PanelNo, Time.timeScale or
 * the loaded scene, and the next Update applies the visuals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Start fills it by name, Spawnpoint1 to Spawnpoint10 into slots 0 to 9, and a level with n
	/// enemies uses the first n slots.
	/// </summary>
	public	GameObject[] Spawnpoints;
	public	GameObject Enemy,Enemy1;
	/// <summary>
	/// Enemies still to defeat. Start sets it from the level number, and Update shows it and treats
	/// zero as the level being complete.
	/// </summary>
	public int TotalEnemy;
	public 	Slider HealthBar;

	public float health;
	
	public 	GameObject [] Flesh;
	public int NoOfEnemy;
	public Text EnemyLeft,CoinsText;

	/// <summary>
	/// Static, so the total carries between scenes; it is loaded from and saved to the TotalCoins
	/// key.
	/// </summary>
	public static int  Coins;

	public GameObject CFPP,MapCamera,UGUIConvess,player;

	/// <summary>
	/// Static, so the value set by Next survives the load of the Menu scene; Start clears it when
	/// each level starts.
	/// </summary>
	public static bool isCompleted;

	public bool Adtogle;

	public GameObject FPSMyPlayer; 

	public UIPanel PausePanel,LevelCompletPanel,GameOverPanel;
	/// <summary>
	/// Panel state read by Update: 0 playing, 1 paused, 2 level complete, 3 game over.
	/// </summary>
	public int PanelNo;

	void Start () {
	
		if(Advertisement.isSupported) {
			// Initialize the Ads service:
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);

		isCompleted = false;

		Adtogle = true;


		// Found by its scene name; the scene1 branches below move this object to a start point.
		FPSMyPlayer = GameObject.Find ("FPS Player");


		
		// Civilian2 is spawned for scene1 levels 6 to 10 and Civilian3 for levels 1 to 5.
		Enemy = (GameObject)Resources.Load("Civilian2", typeof(GameObject));
		Enemy1 = (GameObject)Resources.Load("Civilian3", typeof(GameObject));

		Spawnpoints = new GameObject[10];
		// GameObject.Find returns null for a missing name, so a scene needs every Spawnpoint up to
		// the highest enemy count it spawns.
		for (int i = 0; i < Spawnpoints.Length; i++) {
						Spawnpoints [i] = GameObject.Find ("Spawnpoint" + (i + 1));
				}


		// Only the exact strings True and False act here; any other stored value leaves the
		// listeners and volume as the scene has them.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
						AudioListener[] listeners = FindObjectsOfType (typeof(AudioListener)) as AudioListener[];
			
						foreach (AudioListener listener in listeners) {

								listener.enabled = true;
						}

				} else if (PlayerPrefs.GetString ("SoundOn") == "False") {
						AudioListener[] listeners = FindObjectsOfType (typeof(AudioListener)) as AudioListener[];
						foreach (AudioListener listener in listeners) {
								listener.enabled = false;
						}
						// Muting also covers this object's own AudioSource, so the object needs
						// one attached.
						gameObject.GetComponent<AudioSource>().volume = 0;

				}

		// Coins load only when the HUD text is assigned; otherwise the static value from earlier
		// scenes stays.
		if (CoinsText) {
						
						Coins = PlayerPrefs.GetInt ("TotalCoins");

				} else {
			Debug.Log ("drage text");
				}

		PanelNo = 0;

		// Scene1 level n spawns n enemies at the first n spawn points. For example, level 3 moves
		// the player to StartPointLevel3 and spawns three Civilian3 copies at Spawnpoint1 to
		// Spawnpoint3. Level 2 leaves the player where the scene placed it.
		if(Application.loadedLevelName == "scene1"){
		if(MenuManager.SceneOneLevelNo==1)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel2").transform.position;
			TotalEnemy=1;

			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy1, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==2)
		{
			TotalEnemy=2;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy1, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==3)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel3").transform.position;
			TotalEnemy=3;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy1, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==4)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel4").transform.position;
			TotalEnemy=4;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy1, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==5)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel1").transform.position;
			TotalEnemy=5;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy1, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==6)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel2").transform.position;
			TotalEnemy=6;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==7)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel3").transform.position;
			TotalEnemy=7;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==8)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel4").transform.position;
			TotalEnemy=8;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==9)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel2").transform.position;
			TotalEnemy=9;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		else if(MenuManager.SceneOneLevelNo==10)
		{
			FPSMyPlayer.transform.position = GameObject.Find("StartPointLevel1").transform.position;
			TotalEnemy=10;
			for(int i=0;i<TotalEnemy;i++)
			{
				Instantiate(Enemy, Spawnpoints[i].transform.position, Spawnpoints[i].transform.rotation);
			}
		}
		
	}

		// This branch only sets the count and spawns nothing, and the count doesn't always equal
		// the level: level 3 needs 4 and level 6 needs 10.
		if(Application.loadedLevelName == "scene2"){
			if(MenuManager.SceneTwoLevelNo==1)
			{
				TotalEnemy=1;
				
			}
			else if(MenuManager.SceneTwoLevelNo==2)
			{
				TotalEnemy=2;
				
			}
			else if(MenuManager.SceneTwoLevelNo==3)
				{
					TotalEnemy=4;
					
				}
			else if(MenuManager.SceneTwoLevelNo==4)
				{
					TotalEnemy=5;
					
				}
			else if(MenuManager.SceneTwoLevelNo==5)
				{
					TotalEnemy=6;
					
				}
			else if(MenuManager.SceneTwoLevelNo==6)
				{
					TotalEnemy=10;
					
				}
		}

		// Input is turned on last, after the player has been moved to its start point.
		player.gameObject.GetComponent<InputControl> ().enabled=true;
		
	}

void Update () {

		// Health is read each frame from the HealthText component on the object named
		// HealthText(Clone), which is found by name.
		health = GameObject.Find("HealthText(Clone)").GetComponent<HealthText>().healthGui;
		
		HealthBar.value = health;

		EnemyLeft.text = TotalEnemy.ToString ();
		CoinsText.text = Coins.ToString ();
		
		// Coins are written and saved every frame, so a change to the static total reaches
		// PlayerPrefs within one frame.
		PlayerPrefs.SetInt("TotalCoins", Coins);
		PlayerPrefs.Save ();
	
	// At health 5 or below, the game-over panel is selected from this frame on.
	if(health <= 5)
		{
		PanelNo=3;
		}

	// A win needs health above 5 and a zero count. Complete then raises the level-complete panel
	// after its delay, and the branches below unlock the next level. Scene1 level n sets S1L(n+1),
	// and level 10 sets Scene2. Scene2 level n sets S2L(n+1), up to level 5.
	if(health >5 && TotalEnemy==0)
		{
		StartCoroutine("Complete");
		if(Application.loadedLevelName == "scene1"){
			if(MenuManager.SceneOneLevelNo==1)
			{
				PlayerPrefs.SetInt("S1L2",1);

			}
			else if(MenuManager.SceneOneLevelNo==2)
			{
			
				PlayerPrefs.SetInt("S1L3",1);
			}
			else if(MenuManager.SceneOneLevelNo==3)
			{
			
				PlayerPrefs.SetInt("S1L4",1);
			}
			else if(MenuManager.SceneOneLevelNo==4)
			{
			
				PlayerPrefs.SetInt("S1L5",1);
			}
			else if(MenuManager.SceneOneLevelNo==5)
			{
			
				PlayerPrefs.SetInt("S1L6",1);
			}
			else if(MenuManager.SceneOneLevelNo==6)
			{
			
				PlayerPrefs.SetInt("S1L7",1);
			}
			else if(MenuManager.SceneOneLevelNo==7)
			{
			
				PlayerPrefs.SetInt("S1L8",1);
			}
			else if(MenuManager.SceneOneLevelNo==8)
			{
			
				PlayerPrefs.SetInt("S1L9",1);
			}
			else if(MenuManager.SceneOneLevelNo==9)
			{
			
				PlayerPrefs.SetInt("S1L10",1);
			}
			else if(MenuManager.SceneOneLevelNo==10)
			{
			
				PlayerPrefs.SetInt("Scene2",1);
			}
		}
		else if(Application.loadedLevelName == "scene2"){
			if(MenuManager.SceneTwoLevelNo==1)
			{
				PlayerPrefs.SetInt("S2L2",1);

			}
			else if(MenuManager.SceneTwoLevelNo==2)
			{
				
				PlayerPrefs.SetInt("S2L3",1);
			}
			else if(MenuManager.SceneTwoLevelNo==3)
			{
				
				PlayerPrefs.SetInt("S2L4",1);
			}
			else if(MenuManager.SceneTwoLevelNo==4)
			{
				
				PlayerPrefs.SetInt("S2L5",1);
			}
			else if(MenuManager.SceneTwoLevelNo==5)
			{
				
				PlayerPrefs.SetInt("S2L6",1);
			}
		}
		}

		// Each case plays one panel's alpha and scale tweens forward and the other two panels' in
		// reverse, so no more than one panel is tweened in.
		switch(PanelNo)
		{
		// Case 0 doesn't reset Time.timeScale; OnResume and the scene-loading handlers do that.
		case 0:

			PausePanel.GetComponent<TweenAlpha>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenAlpha>().PlayReverse();
			GameOverPanel.GetComponent<TweenAlpha>().PlayReverse();

			PausePanel.GetComponent<TweenScale>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenScale>().PlayReverse();
			GameOverPanel.GetComponent<TweenScale>().PlayReverse();

			CFPP.gameObject.SetActive(true);
			UGUIConvess.gameObject.SetActive(true);
			MapCamera.gameObject.SetActive(true);
			player.gameObject.GetComponent<InputControl>().enabled=true;
			break;

		// Pause freezes scaled time and turns off input and the touch controller. OnResume turns
		// the controller back on, and case 0 restores the rest.
		case 1:
			
			Time.timeScale =0f;

			PausePanel.GetComponent<TweenAlpha>().PlayForward();
			LevelCompletPanel.GetComponent<TweenAlpha>().PlayReverse();
			GameOverPanel.GetComponent<TweenAlpha>().PlayReverse();

			PausePanel.GetComponent<TweenScale>().PlayForward();
			LevelCompletPanel.GetComponent<TweenScale>().PlayReverse();
			GameOverPanel.GetComponent<TweenScale>().PlayReverse();
		
			player.gameObject.GetComponent<InputControl>().enabled=false;
			CFPP.gameObject.GetComponent<TouchController>().enabled =false;
			MapCamera.gameObject.SetActive(false);
			UGUIConvess.gameObject.SetActive(false);
			break;
		
		// Level complete and game over deactivate the CFPP object itself, rather than just its
		// TouchController.
		case 2:
			
			Time.timeScale =0f;

			PausePanel.GetComponent<TweenAlpha>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenAlpha>().PlayForward();
			GameOverPanel.GetComponent<TweenAlpha>().PlayReverse();

			PausePanel.GetComponent<TweenScale>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenScale>().PlayForward();
			GameOverPanel.GetComponent<TweenScale>().PlayReverse();

			CFPP.gameObject.SetActive(false);
			MapCamera.gameObject.SetActive(false);
			UGUIConvess.gameObject.SetActive(false);
			break;
		
		case 3:
			
			Time.timeScale =0f;

			PausePanel.GetComponent<TweenAlpha>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenAlpha>().PlayReverse();
			GameOverPanel.GetComponent<TweenAlpha>().PlayForward();

			PausePanel.GetComponent<TweenScale>().PlayReverse();
			LevelCompletPanel.GetComponent<TweenScale>().PlayReverse();
			GameOverPanel.GetComponent<TweenScale>().PlayForward();

			CFPP.gameObject.SetActive(false);
			MapCamera.gameObject.SetActive(false);
			UGUIConvess.gameObject.SetActive(false);
			break;
		}


	}
	/// <summary>
	/// Time.timeScale is global and survives a scene load, so each handler that leaves the level
	/// sets it back to 1 first.
	/// </summary>
	public void Inventory()
	{
		Time.timeScale = 1f;
		
		Application.LoadLevel("Inventory");

		AdmobAd.Instance().LoadInterstitialAd(true);
		 AdmobAd.Instance().ShowInterstitialAd();
	}
	public void Menu()
	{

		AdmobAd.Instance().LoadInterstitialAd(true);
		 AdmobAd.Instance().ShowInterstitialAd();

		Time.timeScale = 1f;

	

		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// Only records the pause; the next Update runs case 1 to freeze time and show the panel.
	/// </summary>
	public void OnPause()
	{
		Debug.Log("pause clicked");
		PanelNo=1;

	}
	/// <summary>
	/// Turns the touch controller back on, since case 0 doesn't, then returns PanelNo to 0 for the
	/// next Update.
	/// </summary>
	public void OnResume()
	{
		CFPP.gameObject.GetComponent<TouchController>().enabled =true;
		Time.timeScale = 1f;
		if(PanelNo !=0)
		{
			PanelNo=0;
		}


		AdmobAd.Instance().LoadInterstitialAd(true);
		 AdmobAd.Instance().ShowInterstitialAd();
	}

	public void Restart(){
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowInterstitialAd();

		

		Time.timeScale = 1f;
		
		
		
		// Reloads the current scene by build index, so Start runs again with the same MenuManager
		// level.
		Application.LoadLevel(Application.loadedLevel);
	}


	public void Next()
	{
		// Set before the load so that the Menu scene can tell a level was finished.
		isCompleted = true;
		Time.timeScale = 1f;
		Application.LoadLevel("Menu");
	
		if(Advertisement.isReady ())
		{
			Advertisement.Show ();
		}else
		{

		}
	}


	// more link
	public void RateUS()
	{
		// Each store-link handler restarts time before Application.OpenURL opens its address.
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.karachi.operation.gangster.action.killer");
	}
	
	public void Other()
	{
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void Dino()
	{
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.jurassic.dinosaur.hunting.shooting");
	}
	
	public void Deer()
	{
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.deer.hunting.shooting.desert.action.challenge3d");
	}
	public void Motor()
	{
		Time.timeScale = 1f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.fast.motorbike.racing.traffic.simulator");
	}

	/// <summary>
	/// Quitting writes the coin total once more so that the last change is kept.
	/// </summary>
	void OnApplicationQuit()
	{	
		Time.timeScale = 1f;
	
		PlayerPrefs.SetInt ("TotalCoins", Coins);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the 2.5-second delay doesn't advance while
	/// Time.timeScale is 0.
	/// </summary>
	IEnumerator Complete()
	{
		yield return new WaitForSeconds(2.5f);

		PanelNo=2;
	}
}
