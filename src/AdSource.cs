/*
 * On Start, makes a single call to Ads.ShowBanner.
 */
using UnityEngine;

public class AdSource : MonoBehaviour {

	void Start () {
	
	    Ads.ShowBanner();

	}
	
}
