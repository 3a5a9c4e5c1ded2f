/*
 * Runs one timed coin-collecting level. Awake reads the saved level from PlayerPrefs, and Start
 * uses it to set the coin count and time limit and to spawn coins at random checkpoints. Each
 * frame, Update recounts the remaining coins, counts the timer down and ends the level on a win or
 * a loss. Both outcomes pause audio and load the scene after three seconds, and a win also saves
 * the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour
{

    public GameObject coin;

    public int perLevelCoinCount;

    public int perLevelTime;

    int gameLevel = 1;

    int gameCoinCount;

    float gameTimeLeft;

    GameObject[] checkPoints;

    GameObject[] coins;

    int leftCoinCount;

    public GameObject endMessage,endGui;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.HasKey("Level"))
        {
            gameLevel = PlayerPrefs.GetInt("Level");
        }
        else
        {
            gameLevel = 1;
        }
    }
    void Start()
    {
        // Coins and time scale with the level; for example, level 2 with perLevelCoinCount 5 and
        // perLevelTime 3 gives 10 coins and 30 seconds.
        gameCoinCount = gameLevel * perLevelCoinCount;
        gameTimeLeft = gameCoinCount * perLevelTime;

        checkPoints = GameObject.FindGameObjectsWithTag("CheckPoint");
        List<int> randomCheckPoints = new List<int>();
        // Duplicate picks are dropped rather than redrawn, so fewer than gameCoinCount coins may
        // spawn.
        for (int i = 0; i < gameCoinCount; i++)
        {
            int randomValue = Random.Range(0, checkPoints.Length);
            if (!randomCheckPoints.Contains(randomValue))
            {
                randomCheckPoints.Add(randomValue);
            }
        }
        for (int i = 0; i < randomCheckPoints.Count; i++)
        {
            Instantiate(coin, checkPoints[randomCheckPoints[i]].transform.position, checkPoints[randomCheckPoints[i]].transform.rotation);
        }
    }
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);
        AudioListener.pause = false;
        Application.LoadLevel("NewWorld");
    }
    // Update is called once per frame
    void Update()
    {
        // Remaining coins are recounted by tag every frame, and this count also feeds the
        // on-screen coin box.
        coins = GameObject.FindGameObjectsWithTag("Coin");

        leftCoinCount = coins.Length;
        if (leftCoinCount < 3 && gameLevel != 1)
            Ads.ShowBanner();
        else
            Ads.HideBanner();
        // The level has ended once its end message shows.
        if (endMessage.activeSelf) return;
        // Time running out is checked before the win case, so losing the last second on the same
        // frame as taking the last coin counts as a loss.
        if (gameTimeLeft <= 0.0f)
        {
            endGui.SetActive(false);
            endMessage.SetActive(true);
            endMessage.GetComponentInChildren<Text>().text = "You Lose!";
            gameTimeLeft = 0.0f;
            AudioListener.pause = true;
            StartCoroutine(WaitAndPrint(3));
        }
        else if (gameTimeLeft != 0.0f && coins.Length == 0)
        {
            endGui.SetActive(false);
            endMessage.SetActive(true);
            endMessage.GetComponentInChildren<Text>().text = "Excellent!";
            // Saving level+1 makes the next Awake start at the following level.
            PlayerPrefs.SetInt("Level", gameLevel+1);
            AudioListener.pause = true;
            StartCoroutine(WaitAndPrint(3));
        }
        else
            gameTimeLeft -= Time.deltaTime;
    }
    void OnGUI()
    {
        GUI.color = new Color32(255, 255, 255, 200);
        GUI.contentColor = Color.white;

        GUI.skin.box.fontSize = GUI.skin.label.fontSize = 16;
        // Boxes are placed by screen fractions using integer division, so the two sit side by side
        // near the bottom of the screen.
        GUI.Box(new Rect(Screen.width * 9 / 26, Screen.height * 12 / 14, Screen.width / 6, Screen.height / 12), "Time: " + gameTimeLeft.ToString("0"));

        GUI.skin.box.fontSize = GUI.skin.label.fontSize = 16;
        GUI.Box(new Rect(Screen.width * 14 / 26, Screen.height * 12 / 14, Screen.width / 9, Screen.height / 12), "Coin:" + leftCoinCount);
    }

}
