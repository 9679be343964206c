/*
 * Starts loading scene BotControl.lvl + 3 asynchronously and waits until it finishes.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
	
		AsyncOperation aSync = Application.LoadLevelAsync(BotControl.lvl + 3);
		yield return aSync;

	}

}
