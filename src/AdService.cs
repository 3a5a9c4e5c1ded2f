/*
 * Calls Ads.ShowBanner once, when this component's Start runs.
 */
using UnityEngine;

public class AdService : MonoBehaviour {

	void Start () {
	
	    Ads.ShowBanner();

	}
	
}
