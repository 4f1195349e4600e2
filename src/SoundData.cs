/*
 * Keeps master, BGM and SE volumes in static fields shared across the app; the BGM and SE getters
 * return the channel value times master, e.g. 0.5 * 1.0 = 0.5 for BGM by default.
 */
using UnityEngine;

public static class SoundData {
	private static float fVolumeMaster	= 1.0f;
	private static float fVolumeBGM		= 0.5f;
	private static float fVolumeSE		= 1.0f;
	
	public static void SetMasterVolume( float Vol) { fVolumeMaster = Vol; }
	public static void SetBGMVolume( float Vol ) { fVolumeBGM = Vol; }
	public static void SetSEVolume( float Vol ) { fVolumeSE = Vol; }
	
	public static float GetMasterVolume() { return fVolumeMaster; }
	public static float GetBGMVolume() { return fVolumeBGM * fVolumeMaster; }
	public static float GetSEVolume() { return fVolumeSE * fVolumeMaster; }
}
