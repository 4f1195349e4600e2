/*
 * Plain class that adds an AudioSource to a given object and loops one of three engine clips. Init
 * must run before PlaySe or StopSe. PlaySe switches clips only when the requested number changes.
 */
using UnityEngine;

public class se_engine
{
	AudioClip acIdl;
	AudioClip acLowA;
	AudioClip acHi;
	
	private AudioSource audioEngine = null;
	
	int		iPlaySeNo = -1;
	
	public se_engine()
	{
		iPlaySeNo 	= -1;
		acIdl 			= null;
		acLowA 			= null;
		acHi 			= null;
		audioEngine	= null;
	}
	
	public void Init(GameObject obj)
	{
		audioEngine = obj.AddComponent<AudioSource>();
		audioEngine.bypassEffects 	= false;	
		audioEngine.dopplerLevel		= 0.0f;
		audioEngine.maxDistance 		= 500.0f;
		audioEngine.dopplerLevel 		= 0.0f;
		audioEngine.panLevel 			= 0.8f;
		
		acIdl 		= Resources.Load("Audio/SE/car_engin/hotrod_se16", typeof(AudioClip)) as AudioClip;
		acLowA 		= Resources.Load("Audio/SE/car_engin/hotrod_se17", typeof(AudioClip)) as AudioClip;
		acHi 		= Resources.Load("Audio/SE/car_engin/hotrod_se18", typeof(AudioClip)) as AudioClip;
	}
	
	public void PlaySe(int iSeNo)
	{
		// ここでエンジンサウンド鳴らす
		if (acIdl == null) {
			return;
		}
		
		if (acLowA == null) {
			return;
		}
		
		if (acHi == null) {
			return;
		}
		
		// Repeated requests for the same number return here, so a clip requested every frame is
		// not restarted.
		if (iPlaySeNo == iSeNo) {
			return;
		}
		
		iPlaySeNo = iSeNo;
		
		if (audioEngine.isPlaying) {
			audioEngine.Stop();
		}
		
		// 0 selects idle, 1 low, and any other number the high clip.
		if (iSeNo == 0) {
			audioEngine.clip = acIdl;
		} else if (iSeNo == 1) {
			audioEngine.clip = acLowA;
		} else {
			audioEngine.clip = acHi;
		}
		
		audioEngine.loop = true;
		// Engine sound plays at 30% of the SE volume.
		audioEngine.volume = SoundData.GetSEVolume()*0.3f;
		audioEngine.Play();
	}
	
	public void StopSe()
	{
		if (audioEngine.isPlaying) {
			audioEngine.Stop();
		}
		
		// Reset to -1 so the next PlaySe call restarts with any number.
		iPlaySeNo = -1;
	}
}
