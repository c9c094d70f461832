/*
 * Measures how long the game was away. On pause and on quit it saves the local time as a
 * culture-formatted string under the PlayerPrefs key "Quit". On the next Awake, or on resume, it
 * parses that string back and puts the elapsed whole seconds in the static DifferenceSecondInt.
 * HourKeyValue is 0 after a first launch and 1 once a quit time has been written. Resume computes
 * only when it is 1, while Awake computes whenever "Quit" exists.
 */
using UnityEngine;
using System;
using System.Globalization;

public class TimeRewardSave : MonoBehaviour {

    DateTime QuitDateTime;
    DateTime ResumeDateTime;

    string QuitString;
    string ResumeString;

    public static string Key;
    int HourKeyValue;

    String Hour;
    String Minute;
    String Second;
    String DifferenceSec;

    int hourInt;
    int minuteInt;
    int secondInt;
	public static int DifferenceSecondInt;

    DateTimeFormatInfo format;

    void Awake()
    {   
        // The stored time is written with this culture's full pattern, and DateTime.Parse reads it
        // back with the current culture.
        format = CultureInfo.CurrentCulture.DateTimeFormat;
       
        if (PlayerPrefs.HasKey("Quit"))
        {
            //Uzmi zadnji cas koji je projveden u igri
            HourKeyValue = PlayerPrefs.GetInt("HourKeyValue");

            QuitString = PlayerPrefs.GetString("Quit");
            QuitDateTime = DateTime.Parse(QuitString);

            // Round-tripping now through the same pattern gives it the same precision as the
            // stored quit time.
            ResumeString = DateTime.Now.ToString(format.FullDateTimePattern);
            ResumeDateTime = DateTime.Parse(ResumeString);

            TimeSpan DelayFinalTime = ResumeDateTime.Subtract(QuitDateTime);

            // The span is taken without its sign, as [d.]hh:mm:ss. After splitting on ':', the
            // first part can hold days before a '.'.
            Key = DelayFinalTime.Duration().ToString();
		
            // For 1.02:03:04, splitting on ':' gives "1.02", "03" and "04". Splitting "1.02" on
            // '.' gives two parts, so the hours become 1*24+2 = 26.
            string[] DaySplit = Key.Split(':');
            string[] LengthSplit = DaySplit[0].Split('.');
			int totalD = LengthSplit.Length;
            Debug.Log("totalD:" + totalD);

			if (totalD == 2) {

				int hours = int.Parse (LengthSplit [0]) * 24;
				hours = (hours + int.Parse (LengthSplit [totalD - 1]));

				if (hours < 0) {
					hours = Mathf.Abs (hours);
				}

				Hour = hours.ToString ();

				Debug.Log ("DifferenceSec Hour is :" + Hour);
			} else {

				// Under a day there is no '.', so the only part is the hour, e.g. "05" from
				// 05:10:00.
				Hour = LengthSplit [totalD - 1];
			}

            Minute = DaySplit[1];
            Second = DaySplit[2];

            // Stirng u Int
            hourInt = int.Parse(Hour);
            minuteInt = int.Parse(Minute);
            secondInt = int.Parse(Second);

            // Continuing the example, 4 + 3*60 + 26*3600 = 93784 seconds.
            DifferenceSecondInt = (secondInt + (minuteInt * 60) + (hourInt * 3600));
            DifferenceSec = DifferenceSecondInt.ToString();
			Debug.Log("Proslo je ukupno: " + DifferenceSec);
        }
        else
        {
            // First launch: saves now as the quit time with the flag at 0 and reports no elapsed
            // time.
            string aa = DateTime.Now.ToString(format.FullDateTimePattern);
            PlayerPrefs.SetString("Quit", aa);
            PlayerPrefs.SetInt("HourKeyValue", 0);
            PlayerPrefs.Save();

			DifferenceSecondInt = 0;
		}
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            // Going to the background records the quit time and sets the flag, so the next resume
            // computes the gap.
            QuitString = DateTime.Now.ToString(format.FullDateTimePattern);
            PlayerPrefs.SetString("Quit", QuitString);
            PlayerPrefs.SetInt("HourKeyValue", 1);
            PlayerPrefs.Save();
        }
        else
        {
            HourKeyValue = PlayerPrefs.GetInt("HourKeyValue");

            // Without a recorded pause or quit, DifferenceSecondInt keeps whatever value it
            // already had.
            if (HourKeyValue == 1)
            {
                format = CultureInfo.CurrentCulture.DateTimeFormat;
                ResumeString = DateTime.Now.ToString(format.FullDateTimePattern);
                ResumeDateTime = DateTime.Parse(ResumeString);

                QuitString = PlayerPrefs.GetString("Quit");
                QuitDateTime = DateTime.Parse(QuitString);

                TimeSpan DelayFinalTime = ResumeDateTime.Subtract(QuitDateTime);
                Debug.Log("Duration: " + DelayFinalTime);

                // Parsed the same way as in Awake, turning the span into total seconds.
                Key = DelayFinalTime.Duration().ToString();

                string[] DaySplit = Key.Split(':');

				string[] LengthSplit = DaySplit[0].Split('.');
				int totalD = LengthSplit.Length;
				Debug.Log("totalD:" + totalD);

				if (totalD == 2) {

					int hours = int.Parse (LengthSplit [0]) * 24;
					hours = (hours + int.Parse (LengthSplit [totalD - 1]));

					if (hours < 0) {
						hours = Mathf.Abs (hours);
					}
					Hour = hours.ToString ();

					Debug.Log ("DifferenceSec Hour is :" + Hour);
				} else {

					Hour = LengthSplit [totalD - 1];
				}

                Minute = DaySplit[1];
                Second = DaySplit[2];

                // Stirng u Int
                hourInt = int.Parse(Hour);
                minuteInt = int.Parse(Minute);
                secondInt = int.Parse(Second);

                DifferenceSecondInt = (secondInt + (minuteInt * 60) + (hourInt * 3600));
                DifferenceSec = DifferenceSecondInt.ToString();

                Debug.Log("Hour :" + Hour + " Minute: " + Minute + " Second: " + Second);
            }
            else
            {
                Debug.Log("otherwise ");
            }
        }

    }

    void OnApplicationQuit()
    {
        // Saves the same data as a pause, so the next launch's Awake measures the time since
        // quitting.
        QuitString = DateTime.Now.ToString(format.FullDateTimePattern);
        PlayerPrefs.SetString("Quit", QuitString);
        PlayerPrefs.SetInt("HourKeyValue", 1);
        PlayerPrefs.Save();
    }

}
