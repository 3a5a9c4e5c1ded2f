/*
 * Calls ReklamiGoster on some trigger entries, counting those entries in PlayerPrefs so the counts
 * persist between sessions: one counter for zones with StartPoint set, another for the rest.
 */
using UnityEngine;

public class Adzone : MonoBehaviour {

	void Start () {
	}

    void ReklamiGoster()
    {

        Ads.ShowInterstitial();
    }

    /// <summary>
    /// The first trigger entry clears both flags whatever StartPoint is, so each instance reacts
    /// only once.
    /// </summary>
    bool flagStart = true;
    bool flagFinish = true;

    void OnTriggerEnter(Collider other)
    {
        if (flagStart== true)
        {
            if (StartPoint == true)
            {
                if (PlayerPrefs.HasKey("StartAdCount") == false)
                {
                    PlayerPrefs.SetInt("StartAdCount", 0);
                }
                // Counter values 0, 1, 2, 3, 4 show the ad at 1 and 4: every third entry, starting
                // with the second.
                if (PlayerPrefs.GetInt("StartAdCount") % 3 == 1)
                {
                    ReklamiGoster();
                }

                PlayerPrefs.SetInt("StartAdCount", PlayerPrefs.GetInt("StartAdCount") + 1);

            }

            flagStart = false;

        }

        if (flagFinish == true)
        {
            if (StartPoint == false)
            {

                if (PlayerPrefs.HasKey("StartAdCount_2") == false)
                {
                    PlayerPrefs.SetInt("StartAdCount_2", 0);
                }

                // Shows at counter values 0, 2 and 4: the first entry and every second one after
                // it.
                if (PlayerPrefs.GetInt("StartAdCount_2") % 2 == 0)
                {
                    ReklamiGoster();
                }

                PlayerPrefs.SetInt("StartAdCount_2", PlayerPrefs.GetInt("StartAdCount_2") + 1);

            }
            flagFinish = false;
        }

    }

    public bool StartPoint;

}
