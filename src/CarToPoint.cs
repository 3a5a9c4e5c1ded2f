/*
 * Sets up a level scene: Awake reads the saved level number, adds it to a played-level list and
 * moves the car and cube to that level's start and finish markers. GameWin and GameOver each slow
 * time, open a panel and queue an interstitial. Update also calls GameOver when a saved crash
 * count is reached. The button methods load scenes.
 */
using UnityEngine;
using System.Collections;

public class CarToPoint: MonoBehaviour {

	public GameObject Car; 
	public GameObject Cube;
	public int TotalLevelCount;
	public int ToLevel;
	
	GameObject LevelStartPoint;
	GameObject LevelFinishPoint;
	
	[Header("Level Finish Panels")]
	public GameObject PanelComplete;
	public GameObject PanelFailed;
	public GameObject PanelBack;

    public int TempCrash = 10;

    bool flagGameWin = true;
    bool flagGameOver = true;

    void Awake() {
		// Time scale carries over when a scene loads, so the slow-down set by GameWin or GameOver
		// is undone here.
		Time.timeScale = 1;
		// On the first run only the key is saved, and the car and cube stay where the scene placed
		// them.
		if (PlayerPrefs.HasKey("ToLevel") == false)
		{
			PlayerPrefs.SetInt("ToLevel",1);
			
		}
		else 
		{
			ToLevel = PlayerPrefs.GetInt("ToLevel");

            if (PlayerPrefs.HasKey("PlayedLevel") == false)
            {
                Debug.Log("Yeni Oluşturuldu");
                PlayerPrefs.SetString("PlayedLevel", ToLevel.ToString() + ",");
            }
            else
            {
                // PlayedLevel ends with a comma, as in "1,3,". Adding a leading comma gives
                // ",1,3,", so a search for ",3," cannot match inside "13".
                if (("," + PlayerPrefs.GetString("PlayedLevel")).IndexOf("," + ToLevel + ",") < 0)
                {
                    Debug.Log("Ustune eklendi: " + PlayerPrefs.GetString("PlayedLevel"));
                    PlayerPrefs.SetString("PlayedLevel", PlayerPrefs.GetString("PlayedLevel") + ToLevel + ",");
                }

            }


            LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");
			Car.transform.position = LevelStartPoint.transform.position;
			Car.transform.rotation = LevelStartPoint.transform.rotation;
			
			LevelFinishPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/FinishPoint");
            Cube.transform.position = LevelFinishPoint.transform.position;
            Cube.transform.rotation = LevelFinishPoint.transform.rotation;

        }

	}
	
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape) && flagGameWin == true && flagGameOver == true)
        {

            PanelBack.SetActive(true);
      

        }

        // Only an exact match with TempCrash counts. The flag check in GameOver stops it from
        // repeating on later frames.
        if (PlayerPrefs.GetInt("tempCrash",0) == TempCrash && flagGameWin == true)
        {
            GameOver();
        }

    }
	
	public void GameWin() {

        if (flagGameWin == false) return;

        // WaitForSeconds in _Wait runs on scaled time, so 0.09 at a scale of 0.05 takes about 1.8
        // real seconds.
        Time.timeScale = 0.05f;
		PanelComplete.SetActive(true);
      StartCoroutine(_Wait(0.09f));
flagGameWin = false;
	}
	
	public void GameOver() {

        if (flagGameOver == false) return;

        Time.timeScale = 0.05f;
		PanelFailed.SetActive(true);
        StartCoroutine(_Wait(0.09f));
        flagGameOver = false;



    }
	
	public void Next() {
        Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Reloading the scene runs Awake again, which restores the time scale and moves the car back
	/// to the start.
	/// </summary>
	public void Retry() {
        Application.LoadLevel(Application.loadedLevel);
	}
	
	public void Yes() {
        Application.LoadLevel(1);
	}

    IEnumerator _Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Ads.ShowInterstitial();

    }
}
