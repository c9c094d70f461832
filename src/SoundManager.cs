/*
 * Plays all of the game's audio from one component, gated by two PlayerPrefs ints that count as on
 * only when equal to 1. "sound_on" controls the background track on the attached AudioSource,
 * while "music_on" controls the one-shot effects and the looping instances. Effects are fired with
 * AudioSource.PlayClipAtPoint at the world origin. Looping clips each get their own GameObject
 * named "MusicLoopInstance(" + name + ")", which the static pause, resume and stop methods later
 * find by that exact name. Static callers reach the instance through a GameObject named "Engine".
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	
	public AudioClip ButtonSound;
	public AudioClip LoadingPageSound;	
	public AudioClip PromptPopUpSound;
	public AudioClip ExpressDeliverySound;
	/// <summary>
	/// FoodSoundPlay_1 and FoodSoundPlay_2 index elements 0 and 1 directly, so this array must hold
	/// at least two entries or those calls throw IndexOutOfRangeException; the null checks there
	/// test only the element.
	/// </summary>
	public AudioClip[] FoodSound;		
	public AudioClip MakingSound;
	public AudioClip DustbinSound;	
	public AudioClip CorrectFoodSound;
	public AudioClip WrongFoodSound;	
	public AudioClip CustomerComeSound;
	public AudioClip CustomerAngrySound;
	public AudioClip CustomerHappySound;	
	public AudioClip NewItemUnlockSound;
	public AudioClip FreeDeliverySound;
	public AudioClip LockFoodSound;
	/// <summary>
	/// This clip and the next two listed clips, ScoreCountSound and CashInCounterTotallingSound,
	/// are not played by their own method; PlayMusicInstance picks one of them by its index
	/// argument (0, 1 or 2).
	/// </summary>
	public AudioClip TimerRemainingSound;
	public AudioClip LevelFailedSound;
	public AudioClip LevelCompleteSound;
	public AudioClip StarSound;
	public AudioClip CoinCollectSound;	
	public AudioClip ScoreCountSound;
	public AudioClip CashInCounterTotallingSound;
		
	/// <summary>
	/// These two background clips are swapped onto this object's own AudioSource, unlike the effect
	/// clips, which play on temporary objects.
	/// </summary>
	public AudioClip OuterBgSound;		
	public AudioClip InnerBgSound;
	
	
	public AudioClip FoodUpgradeSound;
		
	public AudioClip PressOnSpinSound;
	public AudioClip ButtonSpinSound;
	public AudioClip SpinningSound;
	public AudioClip SpinRewardSound;
	
	
	public AudioClip ShutterUpSound;
	public AudioClip ShutterDownSound;
	
	public AudioClip FoodAddSound;

	
	/// <summary>
	/// The volume set here from "sound_on" is the only place the background volume is written; a
	/// missing key reads as 0, so the track is silent until the preference is saved as 1.
	/// OuterBgSoundPlay then checks "sound_on" again, so with it off no clip is assigned at all.
	/// </summary>
	void Awake()
	{
		
		if (PlayerPrefs.GetInt("sound_on") == 1)
		{
			GetComponent<AudioSource>().volume = 1f;
		}
		else
		{
			GetComponent<AudioSource>().volume = 0f;
		}
		OuterBgSoundPlay();		
	}
	
	
	/// <summary>
	/// PlayClipAtPoint creates a temporary source at Vector3.zero that is removed when the clip
	/// ends, so overlapping calls each play fully; a null clip is skipped silently. Every other
	/// ...SoundPlay method except the two background ones repeats this pattern with its own clip.
	/// </summary>
	public void ButtonSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(ButtonSound != null)
			{
				AudioSource.PlayClipAtPoint(ButtonSound, Vector3.zero);			
			}	
		}
	}
	
	public void LoadingPageSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(LoadingPageSound != null)
			{
				AudioSource.PlayClipAtPoint(LoadingPageSound, Vector3.zero);	
			}	
		}
	}	
	
	public void PromptPopUpSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(PromptPopUpSound != null)
			{
				AudioSource.PlayClipAtPoint(PromptPopUpSound, Vector3.zero);	
			}	
		}
	}
	
	public void ExpressDeliverySoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(ExpressDeliverySound != null)
			{
				AudioSource.PlayClipAtPoint(ExpressDeliverySound, Vector3.zero);	
			}	
		}
	}	
	
	/// <summary>
	/// Plays the first FoodSound entry; FoodSoundPlay_2 does the same with the second.
	/// </summary>
	public void FoodSoundPlay_1()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(FoodSound[0] != null)
			{
				AudioSource.PlayClipAtPoint(FoodSound[0], Vector3.zero);	
			}
		}	
	}	
	
	public void FoodSoundPlay_2()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(FoodSound[1] != null)
			{
				AudioSource.PlayClipAtPoint(FoodSound[1], Vector3.zero);	
			}
		}		
	}
	
	public void FoodAddSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(FoodAddSound != null)
			{
				AudioSource.PlayClipAtPoint(FoodAddSound, Vector3.zero);	
			}
		}		
	}
		
	public void DustbinSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(DustbinSound != null)
			{
				AudioSource.PlayClipAtPoint(DustbinSound, Vector3.zero);	
			}	
		}
	}	
	
	public void MakingSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(MakingSound != null)
			{
				AudioSource.PlayClipAtPoint(MakingSound, Vector3.zero);	
			}	
		}	
	}
	
	public void CorrectFoodSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(CorrectFoodSound != null)
			{
				AudioSource.PlayClipAtPoint(CorrectFoodSound, Vector3.zero);	
			}	
		}
	}
	
	public void WrongFoodSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(WrongFoodSound != null)
			{
				AudioSource.PlayClipAtPoint(WrongFoodSound, Vector3.zero);	
			}	
		}
	}	
	
	public void CustomerComeSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(CustomerComeSound != null)
			{
				AudioSource.PlayClipAtPoint(CustomerComeSound, Vector3.zero);	
			}	
		}
	}
	
	public void CustomerAngrySoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(CustomerAngrySound != null)
			{
				AudioSource.PlayClipAtPoint(CustomerAngrySound, Vector3.zero);	
			}	
		}
	}
	
	public void CustomerHappySoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(CustomerHappySound != null)
			{
				AudioSource.PlayClipAtPoint(CustomerHappySound, Vector3.zero);	
			}	
		}
	}	
	
	public void NewItemUnlockSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(NewItemUnlockSound != null)
			{
				AudioSource.PlayClipAtPoint(NewItemUnlockSound, Vector3.zero);	
			}	
		}
	}

	public void FreeDeliverySoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(FreeDeliverySound != null)
			{
				AudioSource.PlayClipAtPoint(FreeDeliverySound, Vector3.zero);	
			}	
		}
	}
	
	public void LockFoodSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(LockFoodSound != null)
			{
				AudioSource.PlayClipAtPoint(LockFoodSound, Vector3.zero);	
			}	
		}
	}
	
	public void LevelFailedSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(LevelFailedSound != null)
			{
				AudioSource.PlayClipAtPoint(LevelFailedSound, Vector3.zero);	
			}	
		}
	}
	
	public void LevelCompleteSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(LevelCompleteSound != null)
			{
				AudioSource.PlayClipAtPoint(LevelCompleteSound, Vector3.zero);	
			}	
		}
	}	
	
	public void StarSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(StarSound != null)
			{
				AudioSource.PlayClipAtPoint(StarSound, Vector3.zero);	
			}	
		}
	}		
	
	public void CoinCollectSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(CoinCollectSound != null)
			{
				AudioSource.PlayClipAtPoint(CoinCollectSound, Vector3.zero);	
			}	
		}
	}
	
	/// <summary>
	/// The clip comparison keeps repeated calls from restarting the track: if OuterBgSound is
	/// already assigned, nothing happens. Switching from InnerBgSound assigns this clip and plays
	/// it from the start.
	/// </summary>
	public void OuterBgSoundPlay()
	{
		if(PlayerPrefs.GetInt("sound_on") == 1)
		{
			if(OuterBgSound != null && GetComponent<AudioSource>().clip != OuterBgSound)
			{		
				GetComponent<AudioSource>().clip = OuterBgSound;
				GetComponent<AudioSource>().Play();
				// Pitch is set just after Play and stays 0.6 until InnerBgSoundPlay changes it to
				// 0.8; a pitch below 1 also slows the track.
				GetComponent<AudioSource>().pitch = 0.6f;
			}
		}	
	}		
	
	public void InnerBgSoundPlay()
	{
		if(PlayerPrefs.GetInt("sound_on") == 1)
		{
			if(InnerBgSound != null && GetComponent<AudioSource>().clip != InnerBgSound)
			{		
				GetComponent<AudioSource>().clip = InnerBgSound;
				GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().pitch = 0.8f;
			}
		}	
	}
	
	public void FoodUpgradeSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(FoodUpgradeSound != null)
			{
				AudioSource.PlayClipAtPoint(FoodUpgradeSound, Vector3.zero);	
			}	
		}	
	}
		
	public void PressOnSpinSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(PressOnSpinSound != null)
			{
				AudioSource.PlayClipAtPoint(PressOnSpinSound, Vector3.zero);	
			}	
		}
	}
	
	public void ButtonSpinSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(ButtonSpinSound != null)
			{
				AudioSource.PlayClipAtPoint(ButtonSpinSound, Vector3.zero);	
			}	
		}
	}
	
	public void SpinningSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(SpinningSound != null)
			{
				AudioSource.PlayClipAtPoint(SpinningSound, Vector3.zero);	
			}	
		}
	}
	
	public void SpinRewardSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(SpinRewardSound != null)
			{
				AudioSource.PlayClipAtPoint(SpinRewardSound, Vector3.zero);	
			}	
		}
	}
	
		
	public void ShutterUpSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(ShutterUpSound != null)
			{
				AudioSource.PlayClipAtPoint(ShutterUpSound, Vector3.zero);	
			}	
		}	
	}
	
	public void ShutterDownSoundPlay()
	{
		if(PlayerPrefs.GetInt("music_on") == 1)
		{
			if(ShutterDownSound != null)
			{
				AudioSource.PlayClipAtPoint(ShutterDownSound, Vector3.zero);	
			}	
		}	
	}

	
	/// <summary>
	/// audioName only builds the object name; the clip comes from index. For example,
	/// PlayMusicInstance("Timer") yields "MusicLoopInstance(Timer)" looping TimerRemainingSound at
	/// volume 1. An index other than 0, 1 or 2 leaves the clip null.
	/// </summary>
	public void PlayMusicInstance(string audioName, bool loop = true, bool hold = false, float volume = 1f, int index = 0)
	{		
	try
	{					
			string MusicLoopInstanceName = "MusicLoopInstance(" + audioName + ")";								
				
			// Any earlier instance with the same name is removed first, so each name maps to one
			// live object. Destroy takes effect at the end of the frame, so both objects briefly
			// share the name.
			GameObject oldAudioGameObj = GameObject.Find(MusicLoopInstanceName);
			if (oldAudioGameObj != null)
			{	
				Destroy(oldAudioGameObj);
			}					
			
			GameObject musicLoopInstanceObj = new GameObject();		
			musicLoopInstanceObj.name = MusicLoopInstanceName;
			musicLoopInstanceObj.AddComponent<AudioSource>();
			
			if (index == 0)
			{			
			// audio is the legacy shortcut to the AudioSource component just added.
			musicLoopInstanceObj.audio.clip = TimerRemainingSound;
			}
			else if (index == 1)
			{
			musicLoopInstanceObj.audio.clip = ScoreCountSound;
			}
			else if (index == 2)
			{
			musicLoopInstanceObj.audio.clip = CashInCounterTotallingSound;
			}			
			
			musicLoopInstanceObj.audio.volume = volume;
			musicLoopInstanceObj.audio.loop = loop;
				
			// With hold true the object survives scene loads; otherwise it is destroyed with the
			// current scene.
			if(hold) 
			{
				DontDestroyOnLoad(musicLoopInstanceObj); 
			}
			
			// When effects are off, the object is still created but left stopped, and ResumeMusic
			// leaves it so.
			if (PlayerPrefs.GetInt("music_on") == 1)
			{			
				musicLoopInstanceObj.audio.Play();
			}
			else
			{
				musicLoopInstanceObj.audio.Stop();
			}			
		}	
		catch (KeyNotFoundException) 
		{
		}
	}	
	
	
	
	/// <summary>
	/// A static entry point that looks up "Engine" on every call; if that object or its
	/// SoundManager is missing, the resulting exception is swallowed and the call does nothing.
	/// </summary>
	public static void DPlayMusicInstance(string audioName, bool loop = true, bool hold = false, float volume = 1f, int index = 0)
	{		
	try
	{					
			GameObject.Find("Engine").GetComponent<SoundManager>().PlayMusicInstance(audioName, loop, hold, volume, index);
	}	
	catch (System.Exception) 
	{
	}
	}	
	
	
	/// <summary>
	/// Finds the instance by the same name format PlayMusicInstance uses, so audioName must match
	/// exactly; with no such object this does nothing.
	/// </summary>
	public static void PauseMusic(string audioName)
	{
		string MusicLoopInstanceName = "MusicLoopInstance(" + audioName + ")";				
		
		GameObject oldAudioGameObj = GameObject.Find(MusicLoopInstanceName);
		if (oldAudioGameObj != null)
		{	
			oldAudioGameObj.audio.Pause();
		}	
	}
	
	/// <summary>
	/// Playback restarts only while "music_on" is 1, so an instance paused, or created stopped,
	/// while effects were off stays silent until a later call.
	/// </summary>
	public static void ResumeMusic(string audioName)
	{
		string MusicLoopInstanceName = "MusicLoopInstance(" + audioName + ")";				
		
		GameObject oldAudioGameObj = GameObject.Find(MusicLoopInstanceName);
		if (oldAudioGameObj != null && PlayerPrefs.GetInt("music_on") == 1)
		{	
			oldAudioGameObj.audio.Play();
		}	
	}
	
	/// <summary>
	/// After this, PauseMusic and ResumeMusic for the name find nothing until PlayMusicInstance
	/// creates the object again.
	/// </summary>
	public static void StopMusic(string audioName)
	{
		string MusicLoopInstanceName = "MusicLoopInstance(" + audioName + ")";				
		
		GameObject oldAudioGameObj = GameObject.Find(MusicLoopInstanceName);
		if (oldAudioGameObj != null)
		{	
			Destroy(oldAudioGameObj);
		}	
	}
}
