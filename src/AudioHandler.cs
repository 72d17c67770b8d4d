/*
 * Routes every sound through shared static sources: one music source, one narration source and a
 * pool of effect sources, all set by Init, which must run before any other call. PlaySound picks
 * the source by type, assigns the clip and loop flag, starts it and returns that source so callers
 * can stop it later. Effects rotate through the pool from next_fx_slot, so new sounds prefer idle
 * sources and recently started ones are reused last.
 */
using UnityEngine;

public static class AudioHandler {

	public static AudioSource music;
	public static AudioSource voice;

	public static AudioSource[] fxs;

	/// <summary>
	/// Index where the next effect search starts, kept in 0..fxs.Length-1 by the modulo updates.
	/// </summary>
	private static int next_fx_slot;

	public static void Init(AudioSource msc, AudioSource vc, AudioSource[] fx){
		next_fx_slot = 0;
		music = msc;
		voice = vc;
		fxs = fx;
	}

	//Hecho desde un singleton para mejor control
	public static AudioSource PlaySound(Type_Audio type, AudioClip aclip, bool loop){

		switch(type){

			case Type_Audio.music:
				music.clip = aclip;
				music.loop = loop;
				music.Play ();
				playing_source = music;
			break;

			case Type_Audio.narration:
				voice.clip = aclip;
				voice.loop = loop;
				voice.Play ();
				playing_source = voice;
			break;

			// Effects are not overwritten blindly; PlayFX looks for an idle pool source first.
			case Type_Audio.fxs:
				playing_source = PlayFX (aclip, loop);
			break;

			// Unlisted types play nothing and return null.
			default:
				playing_source = null;
			break;
		}

		return playing_source;
	}

	public static void StopAllSounds(){

		StopMusic ();
		StopNarration ();
		StopFXS ();

	}

	public static void StopMusic(){
		music.Stop ();
	}

	public static void StopNarration(){
		voice.Stop ();
	}

	public static void StopFXS(){
		foreach (AudioSource FX in fxs) {
			FX.Stop ();
		}
	}

	/// <summary>
	/// Stops only pool sources whose current clip is this exact clip; music and narration are left
	/// alone.
	/// </summary>
	public static void StopTargetFx(AudioClip aclip){

		foreach (AudioSource FX in fxs) {
			if (FX.clip == aclip) {
				FX.Stop ();
			}
		}
	}

	private static bool found;

	/// <summary>
	/// Scratch result shared by PlaySound and PlayFX.
	/// </summary>
	private static AudioSource playing_source;

	private static AudioSource PlayFX(AudioClip aclip, bool loop){

		found = false;

		//Buscamos el siguiente audio disponible
		for (int i = next_fx_slot; i < fxs.Length; i++) {
		
			// First pass: from next_fx_slot to the end of the pool.
			if (!fxs [i].isPlaying) {
			
				found = true;
			
				fxs [i].clip = aclip;
				fxs [i].loop = loop;
				fxs [i].Play ();

				// Example with 3 sources: using index 2 sets next_fx_slot to 0, wrapping to the
				// start.
				next_fx_slot = (i+1) % fxs.Length;

				playing_source = fxs[i];
				break;
			}
		}

		//Miramos aquí si no se cumple también
		if (!found) {

			//No estaba el siguiente audio disponible, sigo hacia el principio
			for (int i = 0; i < next_fx_slot; i++) {
			
				// Second pass covers the slots before next_fx_slot, so every slot is checked once.
				if (!fxs [i].isPlaying) {
				
					found = true;
				
					fxs [i].clip = aclip;
					fxs [i].loop = loop;
					fxs [i].Play ();

					next_fx_slot = (i+1) % fxs.Length;

					playing_source = fxs[i];
					break;
				}
			}
		}

		//Si no había ninguno disponible, lanzo directamente el siguiente
		if (!found) {

			// Every source is busy, so the one at next_fx_slot is restarted with the new clip; the
			// pool needs at least one source.
			fxs [next_fx_slot].clip = aclip;
			fxs [next_fx_slot].loop = loop;
			fxs [next_fx_slot].Play ();

			playing_source = fxs[next_fx_slot];

			// Example: 3 busy sources and next_fx_slot 2 restarts source 2, then next_fx_slot
			// becomes 0.
			next_fx_slot = (next_fx_slot+1) % fxs.Length;
		}

		return playing_source;
	}
}
