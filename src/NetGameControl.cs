/*
 * Base game controller whose notification hooks for target finding, shots, defenses, catches,
 * hits, shot end and super-shot timing are empty virtual methods for subclasses to override, so
 * calling one on the base class does nothing. Only SetTypeMode does work, storing the mode in
 * type_mode.
 */
using UnityEngine;

public class NetGameControl : MonoBehaviour {
	
	public Type_Mode type_mode;
	public bool applicationStarted;

	public virtual void SetCameraType(Type_Camera type) {
		
	}

	public virtual void NotifyTargetFound() {
	}
	
	public virtual void NotifyShootPerformed(Vector3 destiny, float velocity, Vector3 effect_power, float distx, float height) {
	}

	public virtual void NotifyShootPerformed(int shoot_index, float power, int chain, float total_power) {
		
	}

	public virtual void NotifySuperShootPerformed (float seconds_to_hit) {

	}

	public virtual void NotifyDefensePerformed(Type_Goal_Direction g_dir, Vector3 defense_target) {

	}

	public virtual void GKeeperCachesBall(bool max_quality) {
	}

	public virtual void ShootEnd() {
	}

	public virtual void ShootEnd(Type_MGShoot_Result result, float seconds_to_result) {
	}

	public virtual void HitObtained(Vector3 position) {
	}

	public virtual void SetTypeMode(Type_Mode tm) {
		this.type_mode = tm;
	}

	public virtual void SuperShootFinishingTime(float seconds_to_finish) {
		
	}
}
