/*
 * Plain class that adds an AudioSource in Init and plays a one-shot spin clip, restarting it from
 * the beginning on each PlaySe call.
 */
using UnityEngine;

public class se_spin
{
	AudioClip 	acSpin;
	
	private AudioSource audio;
	
	public se_spin()
	{
		acSpin = null;
		audio	= null;
	}
	
	public void Init(GameObject obj)
	{
		audio = obj.AddComponent<AudioSource>();
		audio.bypassEffects 	= false;	
		audio.dopplerLevel		= 0.0f;
		audio.maxDistance 		= 500.0f;
		audio.dopplerLevel 		= 0.0f;
		audio.panLevel 			= 0.8f;
		
		acSpin 		= Resources.Load("Audio/SE/race_ui/hotrod_se11", typeof(AudioClip)) as AudioClip;           
	}
	
	public void PlaySe()
	{
		// ここでスピンサウンド鳴らす
		if (acSpin == null) {
			return;
		}
		
		// Stops a clip already playing so the sound starts over.
		if (audio.isPlaying) {
			audio.Stop();
		}
		
		audio.clip = acSpin;
		
		audio.loop = false;
		audio.volume = SoundData.GetSEVolume();
		audio.Play();
	}
	
	public void StopSe()
	{
		if (audio.isPlaying) {
			audio.Stop();
		}
	}
}
