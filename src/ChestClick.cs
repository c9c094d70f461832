/*
 * Runs a one-hour countdown for a chest. The countdown is measured with DateTime.Now ticks from
 * the moment ChestClicked stamps lastChestOpen, and while it runs it publishes the remaining
 * seconds and an hours/minutes/seconds string through LevelDataManager. When time runs out,
 * achievement slot 16 is set to 1 in both achievement arrays and saved, and the countdown stops.
 * Start skips the countdown if slot 16 is already 1.
 */
using UnityEngine;
using System;

public class ChestClick : MonoBehaviour {
    private ulong lastChestOpen;
    /// <summary>
    /// Milliseconds: 3,600,000 is one hour.
    /// </summary>
    public float msToWait = 3600000*1;
    bool countdownOver = false;

    void Start()
    {
        if (!PlayerPrefs.HasKey("AchievementValueArray"))
            PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
        else
            LevelDataManager.ValueArray = PlayerPrefsX.GetIntArray("AchievementValueArray");

        if (!PlayerPrefs.HasKey("LastChestOpen"))
            PlayerPrefs.SetString("LastChestOpen", 0+"");
 
	// While slot 16 is 0, both branches end in ChestClicked. A stored "0" leads there directly;
	// any other value is reset to "0" and Start reruns, which then takes the first branch. So each
	// Start restarts the hour from now.
	if(LevelDataManager.ValueArray[16]==0)
	{
		if(PlayerPrefs.GetString("LastChestOpen")=="0")
		{
		ChestClicked();
		}
		else
		{
		countdownOver=false;
		PlayerPrefs.SetString("LastChestOpen", 0+"");
		msToWait = 3600000*1;
		lastChestOpen=0;
		Start();
		}

	}
	else
	{
		countdownOver=true;
		LevelDataManager.TimerForOneHour="00"+":"+"00"+":"+"00";
	}
    }

    // Update is called once per frame
    void Update()
    {

        if(!countdownOver)
        {
            if (isChestReady())
            {

                countdownOver=true;

            }
		
		else
		{	
	        ulong diff = ((ulong)System.DateTime.Now.Ticks - lastChestOpen);//diff=time passed since you opened chest
	  
		    // Ticks are 100 ns units, so dividing by TicksPerMillisecond (10,000) gives
		    // milliseconds.
		    ulong elapsedMs = diff / TimeSpan.TicksPerMillisecond;		
		
	        float secondsleft = (float)(msToWait - elapsedMs )/ 1000.0f;
		
	        LevelDataManager.RmTowait=secondsleft;
		
            //Extra Logic to cal H/M/S seperately!
            string timeSpent = string.Empty;
			
			// Example: 1,000,000 ms elapsed leaves 2600 s, formatted as 00h43m20s.
			timeSpent += ((int)secondsleft / 3600).ToString("00")+ ("h");
			secondsleft -= ((int)secondsleft / 3600) * 3600;
 
			timeSpent += ((int)secondsleft / 60).ToString("00")+ ("m");
			
			timeSpent += ((int)secondsleft % 60).ToString("00")+ ("s");
            LevelDataManager.TimerForOneHour=timeSpent;	
		}
    }//END IF STARTTIMER 
	}
	
    public void ChestClicked()
    {
        lastChestOpen = (ulong)System.DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastChestOpen", lastChestOpen+"");
        LevelDataManager.Logger("lastChestOpen 1 "+lastChestOpen);
    }

    bool isChestReady()
    {
        ulong diff = ((ulong)System.DateTime.Now.Ticks - lastChestOpen);
        ulong elapsedMs = diff / TimeSpan.TicksPerMillisecond;
        float secondsleft = (float)(msToWait - elapsedMs )/ 1000.0f;
        LevelDataManager.RmTowait=secondsleft;
        if (secondsleft < 0)
        {
            LevelDataManager.TimerForOneHour="00"+":"+"00"+":"+"00";
			
			if(LevelDataManager.ValueArray[16] == 0)
			{
				LevelDataManager.ValueArray[16]=1;
				PlayerPrefsX.SetIntArray("AchievementValueArray", LevelDataManager.ValueArray);
				
				LevelDataManager.AchiMentValueArray[16]=1;
				PlayerPrefsX.SetIntArray("AchiMentValueArray", LevelDataManager.AchiMentValueArray);
			}
            return true;
        }
        return false;
    }
}
