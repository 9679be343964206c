/*
 * Shows an ad of the chosen Type, either once at Start or in a cycle: Run's coroutine shows it,
 * waits adShowhedDelay seconds, hides it, waits adDelay seconds and repeats while isActive holds,
 * until Stop.
 */
using UnityEngine;
using System.Collections;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class ShowBanner : MonoBehaviour {
    public Type type;
    bool isActive = false;
    public bool useDelayHideAndShow = true;
    public float adDelay = 60f;
    public float adShowhedDelay = 20f;
    public bool isStart = true;
    IEnumerator showing;

    // Use this for initialization
    void Start() {
        if (isStart) {
            if (useDelayHideAndShow){
                Run();
            } else {
                Show();
            }
        }
    }

    IEnumerator Showing() {
        while (isActive) {
            Show();
            yield return new WaitForSeconds(adShowhedDelay);
            Appodeal.hide((int)type);
            yield return new WaitForSeconds(adDelay);
        }
    }

    public void Run() {
        isActive = true;
		StartCoroutine (showing = Showing ());
    }

    public void Stop() {
        isActive = false;
		// StopCoroutine throws on null, which it would be before any Run.
		if (showing != null) StopCoroutine (showing);
    }

    public void Show(){
		// Since && binds tighter than ||, the ad is shown when a type below Appodeal.BANNER is
		// loaded, or whenever a banner is loaded, whatever the type.
		if ((int)type < Appodeal.BANNER && Appodeal.isLoaded((int)type) || Appodeal.isLoaded(Appodeal.BANNER)) {
			Appodeal.show ((int)type);
		}
    }

	public enum Type {
		INTERSTITIAL = 1,
		VIDEO = 2,
		BANNER = 4,
		BANNER_BOTTOM = 8,
		BANNER_TOP = 16,
		BANNER_CENTER = 32,
		ALL = 127,
		ANY = 127,
	};
}
