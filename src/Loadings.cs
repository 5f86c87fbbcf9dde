/*
 * Holds the loading screen for four seconds. Start logs the screen, preloads an interstitial ad
 * and starts LoadMenu, which waits, logs again and then loads the Menu scene asynchronously.
 */
using UnityEngine;
using System.Collections;


public class Loadings : MonoBehaviour {


	// Use this for initialization
	void Start () {
        if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("Loading");
		AdmobAd.Instance ().LoadInterstitialAd (true);

        StartCoroutine("LoadMenu");

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator LoadMenu()
    {
        yield return new WaitForSeconds(4f);
        if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("Loading Menu");
        Application.LoadLevelAsync("Menu");
    }
}
