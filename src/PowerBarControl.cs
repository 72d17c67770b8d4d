/*
 * Runs a fill-image power meter whose phase, accumulated_time, rises from 0 to 1 over
 * seconds_to_complete and then wraps. The shown fill and the shot power both come from
 * bar_movement_curve at that phase, scaled by a per-character maximum. The component is disabled
 * until StartBar, so Update advances the phase only while a bar runs. SetNormalizedCurrentPower
 * lets callers place the phase directly for replayed shots. The multiplier field counts
 * consecutive hits landing in the combo band, and SetChain shows or schedules hiding of that
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerBarControl : MonoBehaviour
{
	public GameObject bar_geometry;
	public Image powerBar;
	public GameObject combo_text_block;
	public Text chain_text;
	public TweenerFloat tween;
	public AnimationCurve bar_movement_curve;
	public float seconds_to_complete;
	public AudioClip combo;

    	private float current_ball_max_power,accumulated_time,time_multiplier;
	private int multiplier;
	public float min_power_level = 0.5f;
	public float power_level_multiplier = 0.1f;
	public float min_percent_to_combo_chain = 0.85f;
	public float seconds_to_hide_combo = 1;
	
    
    void Awake(){	
		combo_text_block.SetActive(false);
		// Phase gained per second; with seconds_to_complete 2 the phase grows 0.5 each second.
		time_multiplier = 1/seconds_to_complete;
		// Fill is kept at 0.001 rather than 0 here and in every later reset or update.
		powerBar.fillAmount = 0.001f;
		// Disabled so Update does not advance the phase before StartBar.
		this.enabled = false;
	}

	public void ConfigPowerBar(float char_power){
		// With the defaults, char_power 5 gives 0.5 + 5 * 0.1 = 1.0 as the maximum.
		current_ball_max_power = min_power_level + char_power *power_level_multiplier; 
	}

	public void Hide(){
		powerBar.fillAmount = 0.001f;
	}

	public void StopBar(){
		this.enabled = false;
	}

	public void StartBar(){
		accumulated_time = 0;
		powerBar.fillAmount = 0.001f;
		this.enabled = true;
	}

	public float GetNormalizedCurrentPower(){
		// Returns the raw phase, not a curve value.
		return accumulated_time;
	}

	public float GetOnlyBarPower(){
		return bar_movement_curve.Evaluate(accumulated_time);
	}

	public float SecondsToMax(){
		// Distance from phase 0.5 in seconds: phase 0.2 on a 5-second cycle gives 0.3 * 5 = 1.5.
		return Mathf.Abs(0.5f -accumulated_time) * seconds_to_complete;
	}

	public float SecondsToValue(float val){
		return Mathf.Abs(val-accumulated_time) * seconds_to_complete;
	}

	public float GetRealCurrentPower(){
		return bar_movement_curve.Evaluate(accumulated_time) * current_ball_max_power;
	}

	public int GetMultiplier()
	{
		// A curve value in [min_percent_to_combo_chain, 1] extends the chain with tween and sound;
		// anything else resets it to 0, e.g. 0.9 extends it under the 0.85 default.
		float curve_value = bar_movement_curve.Evaluate(accumulated_time);

		if ( curve_value >= min_percent_to_combo_chain && curve_value <= 1.0f){
			tween.ExecuteGenericActions();
			multiplier ++;
			audio.PlayOneShot(combo);
		}else{
			multiplier = 0;
		}
		return multiplier;
	}

	public int GetMultiplier(float normalized_val){
		// Offsets the given phase by 0.5 instead of evaluating the curve: 0.4 becomes 0.9 and
		// counts as a hit, while inputs above 0.5 pass 1 and reset the chain.
		normalized_val += 0.5f;
		if ( normalized_val >= min_percent_to_combo_chain && normalized_val <= 1.0f){
			tween.ExecuteGenericActions();
			multiplier ++;
			audio.PlayOneShot(combo);
		}else{
			multiplier = 0;
		}
		return multiplier;	
	}

	public void SetNormalizedCurrentPower(float ac_time){
		accumulated_time = ac_time;
		powerBar.fillAmount =  Mathf.Max(0.001f,bar_movement_curve.Evaluate(accumulated_time) * current_ball_max_power);
	}

	public void SetChain(int chain_value){
		if ( chain_value > 0)
			tween.ExecuteGenericActions();

		// Chains of 2 or more show the count and cancel a pending hide; 0 or 1 schedules hiding
		// instead.
		if (chain_value > 1){
			CancelInvoke("HideChain");
			combo_text_block.SetActive(true);
			chain_text.text = chain_value.ToString();
		}else{
			Invoke("HideChain", seconds_to_hide_combo);
		}
	}

	public void HideChain(){
		combo_text_block.SetActive(false);
	}

	void Update(){
		accumulated_time += Time.deltaTime * time_multiplier;
		// Wrapping subtracts 1 and keeps the overshoot (0.98 + 0.05 becomes 0.03) and also ends
		// the chain.
		if ( accumulated_time > 1 ){
			HideChain();
			multiplier = 0;
			accumulated_time--;
		}
			
		powerBar.fillAmount = Mathf.Max(0.001f,bar_movement_curve.Evaluate(accumulated_time) * current_ball_max_power);
	}

	
}
