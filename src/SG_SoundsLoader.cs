/*
 * Hands the scene's AudioSource references to the static SG_SoundsPlayer fields when the component
 * wakes, so other code can play sounds without holding a reference to this object.
 */
using System;
using UnityEngine;

public class SG_SoundsLoader : MonoBehaviour
{
	public AudioSource errorAudio;

	public AudioSource multiplierAudio;

	public AudioSource ballReboundAudio;

	public AudioSource wrongSelectionAudio;

	public AudioSource badTimingAudio;

	public AudioSource averageTimingAudio;

	public AudioSource perfectTimingAudio;

	public AudioSource[] ballHitAudio;

	public AudioSource[] kneeHitAudio;

	/// <summary>
	/// Only this component is destroyed afterwards; the AudioSources it pointed to stay, and any
	/// SG_SoundsPlayer call made before this Awake finds null fields.
	/// </summary>
	private void Awake()
	{
		SG_SoundsPlayer.errorAudio = this.errorAudio;
		SG_SoundsPlayer.multiplierAudio = this.multiplierAudio;
		SG_SoundsPlayer.ballReboundAudio = this.ballReboundAudio;
		SG_SoundsPlayer.wrongSelectionAudio = this.wrongSelectionAudio;
		SG_SoundsPlayer.badTimingAudio = this.badTimingAudio;
		SG_SoundsPlayer.averageTimingAudio = this.averageTimingAudio;
		SG_SoundsPlayer.perfectTimingAudio = this.perfectTimingAudio;
		SG_SoundsPlayer.ballHitAudio = this.ballHitAudio;
		SG_SoundsPlayer.kneeHitAudio = this.kneeHitAudio;
		Destroy(this);
	}
}
