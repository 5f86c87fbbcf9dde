/*
 * Slides each panel's buttons in or out once that panel's fade has finished. Every frame it reads
 * the alpha of the pause, level-complete and game-over panels. At exactly 1 it plays the position
 * tweens of that panel's four buttons forward, and at exactly 0 it plays them in reverse. Alpha
 * values between 0 and 1, as during a fade, leave the buttons untouched. The buttons are found by
 * their scene names on every frame.
 */
using UnityEngine;

public class GamePlayGui : MonoBehaviour {

	public UIPanel Pause,Gameover,LevelComplet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Because of the exact float comparison, only a fully shown or fully hidden panel moves
		// its buttons, and each Find needs the named object in the scene.
		if (Pause.alpha == 1f) 
		{
			GameObject.Find("Resume").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Restart").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Menu").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Inventory1").GetComponent<TweenPosition>().PlayForward();
		
		}else if (Pause.alpha == 0f) 
		{
			GameObject.Find("Resume").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Restart").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Menu").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Inventory1").GetComponent<TweenPosition>().PlayReverse();
			
				}

		// These buttons use their own names, such as Menu1 and Inventory, because Find returns
		// just one object per name.
		if (LevelComplet.alpha == 1f) 
		{
			GameObject.Find("Next").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("PlayAgain").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Menu1").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Inventory").GetComponent<TweenPosition>().PlayForward();
			
		}
		else if (LevelComplet.alpha == 0f) 
		{
			GameObject.Find("Next").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("PlayAgain").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Menu1").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Inventory").GetComponent<TweenPosition>().PlayReverse();
			
		}


		if (Gameover.alpha == 1f) 
		{
			GameObject.Find("TryAgain").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("OtherGames").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Menu2").GetComponent<TweenPosition>().PlayForward();
			GameObject.Find("Inventory2").GetComponent<TweenPosition>().PlayForward();
			
		}
		else if (Gameover.alpha == 0f) 
		{
			GameObject.Find("TryAgain").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("OtherGames").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Menu2").GetComponent<TweenPosition>().PlayReverse();
			GameObject.Find("Inventory2").GetComponent<TweenPosition>().PlayReverse();
			
				}
	}

	void PauseTween()
	{
		
		
	}
}
