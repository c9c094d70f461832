using UnityEngine;
using System;

/// <summary>
/// The candy countdown. It lives across scene loads and runs on the wall clock; its end time is
/// saved in PlayerPrefs ("CandyTimerEnd", DateTime ticks), so a wait of hours survives restarts.
/// When the end time has passed, TimerOn becomes 2 (candy ready) and the home screen is told.
/// </summary>
public class CandyTimer : MonoBehaviour
{
	public static CandyTimer Instance;

	const string EndTimeKey = "CandyTimerEnd";

	// End of the running countdown in DateTime ticks; 0 when no countdown runs.
	long endTicks = 0;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);

		if (PlayerPrefs.HasKey (EndTimeKey)) {
			long.TryParse (PlayerPrefs.GetString (EndTimeKey), out endTicks);
		}
	}

	public void StartTimer (int seconds)
	{
		endTicks = DateTime.Now.AddSeconds (seconds).Ticks;
		PlayerPrefs.SetString (EndTimeKey, endTicks.ToString ());
		PlayerPrefs.Save ();
	}

	void Update ()
	{
		if (endTicks == 0 || DateTime.Now.Ticks < endTicks) {
			return;
		}
		endTicks = 0;
		PlayerPrefs.DeleteKey (EndTimeKey);

		LevelDataManager.TimerOn = 2;
		PlayerPrefs.SetInt ("TimerOn", 2);
		PlayerPrefs.Save ();

		// HomeScript reads TimerOn from prefs when it starts, so it only needs telling when the
		// home screen is already up.
		if (Application.loadedLevelName == "HomePlay") {
			HomeScript homeScript = GameObject.Find ("UI Root").GetComponent<HomeScript> ();
			if (homeScript != null) {
				homeScript.OnTimerComplete (0);
			}
		}
	}
}
