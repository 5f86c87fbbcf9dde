/*
 * Drives a weapon shop screen where the player steps through seven guns, sees each one's name,
 * price and stat bars, and buys it with saved coins. Start finds the seven gun models and hides
 * them. Update then redraws everything each frame from the GunNo index, which Next and Previous
 * move by one. Update also copies that index, plus one, into the static GunNumber, and BuyTheGun
 * reads GunNumber to pick the price and the PlayerPrefs flag to set. Coins and ownership live only
 * in PlayerPrefs, so a purchase shows on the next frame without any extra refresh call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Inventory : MonoBehaviour {
    /// <summary>
    /// Filled by Start with the objects named Gun1 to Gun7, so anything assigned in the inspector
    /// is replaced; indices 0 to 6 match the cases in Update.
    /// </summary>
    public GameObject[] Guns;
    public UILabel GunName;
    public UILabel NoOfCoins;
    public UILabel YourCoins;
    public UISlider slider;
    public GameObject Opps;
    /// <summary>
    /// Zero-based index of the gun on display, kept between 0 and 6 by Next and Previous.
    /// </summary>
    public int GunNo;
    /// <summary>
    /// Copy of the saved TotalCoins value, read again every frame in Update and again before each
    /// purchase.
    /// </summary>
    public int Coins;
    public int YouGotGun;
    public GameObject MyCamera;
    /// <summary>
    /// One-based gun number written by Update: for example GunNo 3 gives 4, which BuyTheGun maps to
    /// the AK47 at 400 coins. Being static, it is shared by every instance and keeps its last
    /// value.
    /// </summary>
    public static int GunNumber;
    public UISprite PriceCoins;
    public UISprite Equiped;
    public GameObject BuyButton;
    public UILabel AccLabel;
    public UISprite AccSprite;
    public UILabel PowerLabel;
    public UISprite PowerSprite;
    public UILabel DamageLabel;
    public UISprite DamageSprite;
    public UILabel RangeLable;
    public UISprite RangeSprite;
    public UILabel RateLabel;
    public UISprite RateSprite;

	void Start () {
        if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen("Inventory");
		GetComponent<AudioSource> ().Play ();
        
		// Preloads an interstitial so that Menu can show it when the player leaves this screen.
		AdmobAd.Instance ().LoadInterstitialAd (true);

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            
        }
        else
        {
            Debug.Log("Platform not supported");
        }

        // Only the exact strings "True" and "False" change the volume; any other saved value
        // leaves the AudioSource at its scene setting.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GetComponent<AudioSource>().volume = 1;
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            GetComponent<AudioSource>().volume = 0;
        }

        YouGotGun = 0;
        if (Opps)
        {
            Opps = GameObject.Find("Opps");
            // The popup starts hidden, and BuyTheGun shows it for one second when the player
            // cannot afford a gun.
            Opps.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("null reference exception");
        }

        // GameObject.Find only returns active objects, so Gun1 to Gun7 must be active when Start
        // runs; a name that is not found leaves a null slot, and SetActive on it then throws.
        Guns = new GameObject[7];
        for (int i = 0; i < Guns.Length; i++)
        {
            Guns[i] = GameObject.Find("Gun" + (i + 1));
            // Every gun starts hidden, and Update then turns on only the one at GunNo.
            Guns[i].gameObject.SetActive(false);
        }
        GunNo = 0;
	}
	
	void Update () {
        // Mathf.Lerp clamps the slider value to 0..1, so the zoom runs from 60 degrees at 0 to 40
        // at 1; a value of 0.5 gives 50.
        MyCamera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(60,40,slider.value);
        // Read again each frame so the balance label reflects a purchase made by BuyTheGun
        // straight away.
        Coins = PlayerPrefs.GetInt("TotalCoins");
        // Each case turns on its own gun and turns off only its neighbours at index minus one and
        // plus one. This relies on GunNo moving by at most one between frames, as each Next or
        // Previous call does.
        switch (GunNo)
	    {
            case 0:
                // Case 0 is the free starter gun, so it has no buy button, and Guns[0] has no
                // lower neighbour to hide.
                Guns[0].gameObject.SetActive(true);
                Guns[1].gameObject.SetActive(false);
                GunName.text = "M19";
                NoOfCoins.text = "Free";
                BuyButton.gameObject.SetActive(false);
                // Both branches show the price sprite and hide the equipped mark, so owning other
                // guns does not change this display.
                if(PlayerPrefs.GetInt("ShortGun")==1 || PlayerPrefs.GetInt("MP5")==1 || PlayerPrefs.GetInt("AK47")==1 || PlayerPrefs.GetInt("P4")==1 || PlayerPrefs.GetInt("Sniper")==1 || PlayerPrefs.GetInt("M9")==1)
                {
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                }
                else
                {
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                }
                YourCoins.text = Coins.ToString();
                // BuyTheGun has no branch for GunNumber 1, so a call while this gun is shown does
                // nothing.
                GunNumber = 1;
                // Each label shows a stat percentage, and the matching sprite width sets the
                // length of its bar in UI units. The two are set separately for each gun, so
                // changing one does not update the other.
                AccLabel.text = "40%";
                AccSprite.width = 40;
                PowerLabel.text = "40%";
                PowerSprite.width = 80;
                DamageLabel.text = "60%";
                DamageSprite.width = 100;
                RangeLable.text = "30%";
                RangeSprite.width = 80;
                RateLabel.text = "60%";
                RateSprite.width = 120;
                break;
            case 1:
                Guns[1].gameObject.SetActive(true);
                Guns[0].gameObject.SetActive(false);
                Guns[2].gameObject.SetActive(false);
                GunName.text = "Shortgun";
                // A saved value of 1 marks the gun as owned; PlayerPrefs.GetInt returns 0 for a
                // key never written, so a new player sees every paid gun for sale.
                if (PlayerPrefs.GetInt("ShortGun") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    // The shown price must match the amount BuyTheGun subtracts for GunNumber 2,
                    // here 100.
                    NoOfCoins.text = "100$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 2;
                AccLabel.text = "50%";
                AccSprite.width = 70;
                PowerLabel.text = "50%";
                PowerSprite.width = 100;
                DamageLabel.text = "60%";
                DamageSprite.width = 120;
                RangeLable.text = "60%";
                RangeSprite.width = 100;
                RateLabel.text = "20%";
                RateSprite.width = 40;
                break;
            case 2:
                Guns[2].gameObject.SetActive(true);
                Guns[1].gameObject.SetActive(false);
                Guns[3].gameObject.SetActive(false);
                GunName.text = "MP5";
                if (PlayerPrefs.GetInt("MP5") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    NoOfCoins.text = "200$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 3;
                AccLabel.text = "60%";
                AccSprite.width = 120;
                PowerLabel.text = "70%";
                PowerSprite.width = 130;
                DamageLabel.text = "50%";
                DamageSprite.width = 120;
                RangeLable.text = "70%";
                RangeSprite.width = 130;
                RateLabel.text = "80%";
                RateSprite.width = 140;
                break;
            case 3:
                Guns[3].gameObject.SetActive(true);
                Guns[2].gameObject.SetActive(false);
                Guns[4].gameObject.SetActive(false);
                GunName.text = "AK47";
                if (PlayerPrefs.GetInt("AK47") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    NoOfCoins.text = "400$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 4;
                AccLabel.text = "80%";
                AccSprite.width = 140;
                PowerLabel.text = "80%";
                PowerSprite.width = 140;
                DamageLabel.text = "80%";
                DamageSprite.width = 120;
                RangeLable.text = "70%";
                RangeSprite.width = 120;
                RateLabel.text = "80%";
                RateSprite.width = 140;
                break;
            case 4:
                Guns[4].gameObject.SetActive(true);
                Guns[3].gameObject.SetActive(false);
                Guns[5].gameObject.SetActive(false);
                GunName.text = "P4";
                if (PlayerPrefs.GetInt("P4") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    NoOfCoins.text = "500$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 5;
                AccLabel.text = "80%";
                AccSprite.width = 140;
                PowerLabel.text = "60%";
                PowerSprite.width = 100;
                DamageLabel.text = "80%";
                DamageSprite.width = 100;
                RangeLable.text = "70%";
                RangeSprite.width = 120;
                RateLabel.text = "90%";
                RateSprite.width = 130;
                break;
            case 5:
                Guns[5].gameObject.SetActive(true);
                Guns[4].gameObject.SetActive(false);
                Guns[6].gameObject.SetActive(false);
                GunName.text = "Sniper";
                if (PlayerPrefs.GetInt("Sniper") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    NoOfCoins.text = "600$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 6;
                AccLabel.text = "80%";
                AccSprite.width = 130;
                PowerLabel.text = "100%";
                PowerSprite.width = 150;
                DamageLabel.text = "90%";
                DamageSprite.width = 130;
                RangeLable.text = "100%";
                RangeSprite.width = 150;
                RateLabel.text = "40%";
                RateSprite.width = 100;
                break;
            case 6:
                // The last gun has no upper neighbour, so only Guns[5] is hidden.
                Guns[6].gameObject.SetActive(true);
                Guns[5].gameObject.SetActive(false);
                GunName.text = "M9";
                if (PlayerPrefs.GetInt("M9") == 1)
                {
                    BuyButton.gameObject.SetActive(false);
                    Equiped.gameObject.SetActive(true);
                    PriceCoins.gameObject.SetActive(false);
                }
                else
                {
                    BuyButton.gameObject.SetActive(true);
                    Equiped.gameObject.SetActive(false);
                    PriceCoins.gameObject.SetActive(true);
                    // Must match the 700 that BuyTheGun subtracts for GunNumber 7.
                    NoOfCoins.text = "700$";
                }
                YourCoins.text = Coins.ToString();
                GunNumber = 7;
                AccLabel.text = "80%";
                AccSprite.width = 130;
                PowerLabel.text = "100%";
                PowerSprite.width = 150;
                DamageLabel.text = "100%";
                DamageSprite.width = 150;
                RangeLable.text = "100%";
                RangeSprite.width = 150;
                RateLabel.text = "100%";
                RateSprite.width = 150;
                break;
	    }
	}

    /// <summary>
    /// Stops at Guns.Length minus one, which is 6 after Start, so tapping Next on the M9 leaves it
    /// shown.
    /// </summary>
    public void Next()
    {
        if (GunNo < Guns.Length - 1)
        {
            GunNo++;
        }
    }
    /// <summary>
    /// Stops at 0, so tapping Previous on the M19 leaves it shown.
    /// </summary>
    public void Previous()
    {
        if (GunNo > 0)
        {
            GunNo--;
        }
    }
    /// <summary>
    /// Requests the Menu scene, then loads and shows an interstitial ad; the ad calls run within
    /// this same call, after the scene request.
    /// </summary>
    public void Menu()
    {
        Application.LoadLevel("Menu");

        AdmobAd.Instance().LoadInterstitialAd(true);
        AdmobAd.Instance().ShowInterstitialAd();
    }

    /// <summary>
    /// The price and flag are chosen by GunNumber rather than GunNo. For example, GunNumber 4 needs
    /// 400 coins: with 450 it saves 50 as TotalCoins and sets AK47 to 1, while with 300 it only
    /// shows Opps for one second. Ownership is not checked here; Update hides BuyButton for guns
    /// already owned.
    /// </summary>
    public void BuyTheGun()
    {
        if (GunNumber == 2)
        {
            // Reads the saved balance rather than the field, so a value written since the last
            // frame is used.
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 100)
            {
                Opps.gameObject.SetActive(true);
                // Each failed tap starts its own coroutine, and the popup hides when the first of
                // them finishes.
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 100)
            {
                // The check above keeps the total from going below zero.
                PlayerPrefs.SetInt("TotalCoins", Coins - 100);
                PlayerPrefs.SetInt("ShortGun",1);
            }
        }

        else if (GunNumber == 3)
        {
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 200)
            {
                Opps.gameObject.SetActive(true);
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 200)
            {
                PlayerPrefs.SetInt("TotalCoins", Coins - 200);
                PlayerPrefs.SetInt("MP5", 1);
            }
        }
        

        else if (GunNumber == 4)
        {
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 400)
            {
                Opps.gameObject.SetActive(true);
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 400)
            {
                PlayerPrefs.SetInt("TotalCoins", Coins - 400);
                PlayerPrefs.SetInt("AK47", 1);
            }
        }

        else if (GunNumber == 5)
        {
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 500)
            {
                Opps.gameObject.SetActive(true);
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 500)
            {
                PlayerPrefs.SetInt("TotalCoins", Coins - 500);
                PlayerPrefs.SetInt("P4", 1);
            }
        }

        else if (GunNumber == 6)
        {
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 600)
            {
                Opps.gameObject.SetActive(true);
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 600)
            {
                PlayerPrefs.SetInt("TotalCoins", Coins - 600);
                PlayerPrefs.SetInt("Sniper", 1);
            }
        }

        else if (GunNumber == 7)
        {
            Coins = PlayerPrefs.GetInt("TotalCoins");
            if (Coins < 700)
            {
                Opps.gameObject.SetActive(true);
                StartCoroutine(HideOppsAfter(1.0f));
            }
            else if (Coins >= 700)
            {
                PlayerPrefs.SetInt("TotalCoins", Coins - 700);
                PlayerPrefs.SetInt("M9", 1);
            }
        }
    }
    
    /// <summary>
    /// Waits waitTime seconds of scaled game time, then hides the popup even if a later tap has
    /// shown it again.
    /// </summary>
    IEnumerator HideOppsAfter(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Opps.gameObject.SetActive(false);
    }

}
