/*
 * Static wrappers that play the AudioSources SG_SoundsLoader assigns; single sounds play one fixed
 * source, while knee and ball hits pick a random entry from an array.
 */
using System;
using UnityEngine;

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
		errorAudio.Play();
	}

	public static void playMultiplierSound()
	{
		multiplierAudio.Play();
	}

	public static void playBallReboundSound()
	{
		ballReboundAudio.Play();
	}

	public static void playWrongSelectionSound()
	{
		wrongSelectionAudio.Play();
	}

	public static void playBadTimingSound()
	{
		badTimingAudio.Play();
	}

	public static void playAverageTimingSound()
	{
		averageTimingAudio.Play();
	}

	public static void playPerfectTimingSound()
	{
		perfectTimingAudio.Play();
	}

	/// <summary>
	/// The int overload of Random.Range excludes its maximum, so three sources give index 0, 1 or
	/// 2; an empty array still yields 0, which it cannot index.
	/// </summary>
	public static void playKneeHitSound()
	{
		kneeHitAudio[UnityEngine.Random.Range(0, kneeHitAudio.Length)].Play();
	}

	public static void playBallHitSound()
	{
		ballHitAudio[UnityEngine.Random.Range(0, ballHitAudio.Length)].Play();
	}
}
