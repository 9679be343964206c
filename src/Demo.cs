/*
 * Initializes the ad service once per run; the static flag skips it on later Awakes.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
	public string appKey = "YOUR_APPODEAL_APP_KEY";
	
	static bool appodealInitialized = false;

	void Awake()
	{
		if (!appodealInitialized) {
			AppodealAds.Unity.Api.Appodeal.initialize (appKey);
		}
		appodealInitialized = true;
	}
}
