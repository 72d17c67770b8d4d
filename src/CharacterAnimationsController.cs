/*
 * Plays a player's kick-off and hit animations so that the contact frame lines up with the ball's
 * arrival, then crossfades back to idle. Each hit method passes playAnimationInTime a clip and the
 * fraction of its length where contact happens.
 */
using UnityEngine;

public class CharacterAnimationsController : MonoBehaviour {

	public PlayerData playerData;

	public Animation animation;

	float speed;
	/// <summary>
	/// Clip and speed are kept in fields because Invoke cannot pass arguments; a later call before
	/// a delayed start replaces them.
	/// </summary>
	string animationName;

	public void playKickOff () {
		animation = playerData.GetAnimation();
		string skillStart = playerData.getSkillStartAnimation();

		animation.CrossFade(skillStart);
		Invoke("playIdle", animation[skillStart].length);
	}

	public void playIdle () {
		animation.CrossFade(playerData.GetIdleAnim());
	}

	public void playLeftFoot (float time) {
		playAnimationInTime(playerData.getSkillLeftFootAnimation(), playerData.skillAnimationsPercentsHit[0], time);
	}

	public void playRightFoot (float time) {
		playAnimationInTime(playerData.getSkillRightFootAnimation(), playerData.skillAnimationsPercentsHit[3], time);
	}

	public void playLeftFootFar (float time) {
		playAnimationInTime(playerData.getSkillLeftFootFarAnimation(), playerData.skillAnimationsPercentsHit[1], time);
	}

	public void playRightFootFar (float time) {
		playAnimationInTime(playerData.getSkillRightFootFarAnimation(), playerData.skillAnimationsPercentsHit[4], time);
	}

	public void playLeftKnee (float time) {
		playAnimationInTime(playerData.getSkillLeftKneeAnimation(), playerData.skillAnimationsPercentsHit[2], time);
	}

	public void playRightKnee (float time) {
		playAnimationInTime(playerData.getSkillRightKneeAnimation(), playerData.skillAnimationsPercentsHit[5], time);
	}

	void playAnimationInTime (string animationName, float percentHit, float remainingTime) {
		this.animationName = animationName;
		float timeToHit = animation[animationName].length * percentHit;
		
		// For example, a 2 s clip with contact at 0.5 gives timeToHit 1 s. With 0.5 s remaining,
		// it plays now at speed 2. With 3 s remaining, it waits 2 s and then plays at speed 1.
		if (remainingTime<timeToHit) {
			speed = (remainingTime>0) ? timeToHit/remainingTime : 1;
			playAnimationNow();
		} else {
			speed=1;
			Invoke("playAnimationNow", remainingTime - timeToHit);
		}
	}

	void playAnimationNow () {
		animation[animationName].speed = speed;
		animation.CrossFade(animationName);

		float animDuration = animation[animationName].length / speed;
		Invoke("playIdle", animDuration);
	}

}
