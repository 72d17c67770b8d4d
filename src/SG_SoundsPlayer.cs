using System;
using UnityEngine;

/// <summary>
/// Static access to skill-game sounds; fields are null until an SG_SoundsLoader has woken in the
/// scene.
/// </summary>
public class SG_SoundsPlayer
{
	public static AudioSource errorAudio;

	public static AudioSource multiplierAudio;

	public static AudioSource ballReboundAudio;

	public static AudioSource wrongSelectionAudio;

	public static AudioSource badTimingAudio;

	public static AudioSource averageTimingAudio;

	public static AudioSource perfectTimingAudio;

	public static AudioSource[] ballHitAudio;

	public static AudioSource[] kneeHitAudio;

	public static void playErrorSound()
	{
		SG_SoundsPlayer.errorAudio.Play();
	}

	public static void playMultiplierSound()
	{
		SG_SoundsPlayer.multiplierAudio.Play();
	}

	public static void playBallReboundSound()
	{
		SG_SoundsPlayer.ballReboundAudio.Play();
	}

	public static void playWrongSelectionSound()
	{
		SG_SoundsPlayer.wrongSelectionAudio.Play();
	}

	public static void playBadTimingSound()
	{
		SG_SoundsPlayer.badTimingAudio.Play();
	}

	public static void playAverageTimingSound()
	{
		SG_SoundsPlayer.averageTimingAudio.Play();
	}

	public static void playPerfectTimingSound()
	{
		SG_SoundsPlayer.perfectTimingAudio.Play();
	}

	public static void playKneeHitSound()
	{
		// Int Random.Range excludes the max, so every element can be picked; an empty array
		// throws.
		SG_SoundsPlayer.kneeHitAudio[UnityEngine.Random.Range(0, SG_SoundsPlayer.kneeHitAudio.Length)].Play();
	}

	public static void playBallHitSound()
	{
		SG_SoundsPlayer.ballHitAudio[UnityEngine.Random.Range(0, SG_SoundsPlayer.ballHitAudio.Length)].Play();
	}
}
