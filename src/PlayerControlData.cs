/*
 * Stores tuning values and animation curves for four body types (the fenotype0 to fenotype3
 * groups) and applies them to a chosen character and player. Start builds five fenotypeLevel
 * presets. initiate then maps the character field to one fenotype and one preset, copies the
 * preset's jump height and animation times into that fenotype's fields, and reshapes that
 * fenotype's jump-time and go-down-time curves in place. The evaluate_curve methods sample the
 * curves for a given fenotype. setAdjustmenfOfColliderParams copies a fenotype's timing values
 * onto a player's controller and AnimationControl, and assign_boxcollider hands out that
 * fenotype's collider. The calls must run in the order Start, initiate, then the others; otherwise
 * the evaluate methods and the copied acceleration values miss the level data.
 */
using UnityEngine;

/// <summary>
/// Fields and curves ending in 0 to 3 belong to FenotypeType.fenotype0 to fenotype3. Every switch
/// below chooses among them by that suffix, so a new fenotype needs a new field in each group and a
/// new case in each switch.
/// </summary>
public class PlayerControlData : MonoBehaviour
{
	/// <summary>
	/// These five presets are built in Start. initiate copies one of them into level, so they carry
	/// their values only once Start has run.
	/// </summary>
	private fenotypeLevel level_1;
	private fenotypeLevel level_2;
	private fenotypeLevel level_3;
	private fenotypeLevel level_4;
	private fenotypeLevel level_5;

	/// <summary>
	/// character is the input that initiate reads; set it before calling initiate. fenotype and
	/// level are outputs that initiate writes.
	/// </summary>
	public FenotypeType fenotype;
	public CharacterType character;
	/// <summary>
	/// evaluate_curve_height reads this for every fenotype, so the height always scales by the
	/// selected character's preset, whatever type is passed.
	/// </summary>
	public fenotypeLevel level;

	//parameters
	public float scaleFenceHeight0 = 0.0034f;
	/// <summary>
	/// setAdjustmenfOfColliderParams copies group 0 to a player when type is fenotype0. The two
	/// acceleration defaults of 1 are overwritten by initiate for characters mapped to fenotype0.
	/// </summary>
	public float endOfTimeFirstLine0 = 0.45f;
	public float beginningOfTimeSecondLine0 = 0.8f;
	public float endOfTimeFirstLineJump0 = 0.2f;
	public float beginningOfTimeSecondLineJump0 = 0.5f;
	public float accelerationToPlayAnimationToJump0 = 1f;
	public float accelerationToPlayAnimationToRunDown0 = 1f;

	/// <summary>
	/// Group 1 follows the same pattern as group 0; initiate overwrites its accelerations for
	/// characters mapped to fenotype1.
	/// </summary>
	public float scaleFenceHeight1 = 0.01f;
	public float endOfTimeFirstLine1 = 0.33f;
	public float beginningOfTimeSecondLine1 = 0.8f;
	public float endOfTimeFirstLineJump1 = 0.3f;
	public float beginningOfTimeSecondLineJump1 = 0.5f;
	public float accelerationToPlayAnimationToJump1 = 1f;
	public float accelerationToPlayAnimationToRunDown1 = 1f;

	/// <summary>
	/// Group 2 here holds only the fence scale and the non-jump line times. Its jump-line times and
	/// accelerations are declared further down, with no initial values.
	/// </summary>
	public float scaleFenceHeight2 = 0.003f;
	public float endOfTimeFirstLine2 = 0.5f;
	public float beginningOfTimeSecondLine2 = 0.8f;

	public float scaleFenceHeight3 = 0.003f;
	public float endOfTimeFirstLine3 = 0.5f;
	public float beginningOfTimeSecondLine3 = 0.8f;
	public float endOfTimeFirstLineJump3 = 0.2f;
	public float beginningOfTimeSecondLineJump3 = 0.5f;
	public float accelerationToPlayAnimationToJump3 = 1f;
	public float accelerationToPlayAnimationToRunDown3 = 1f;

	//curves evaluations
	//height
	public AnimationCurve curveHeight0;
	/// <summary>
	/// setAdjustmenfOfColliderParams never reads the height curves. evaluate_curve_height
	/// multiplies their samples by level.jumpHeight, and initiate reshapes only curveHeight0, only
	/// for Holanda.
	/// </summary>
	public AnimationCurve curveHeight1;
	public AnimationCurve curveHeight2;
	public AnimationCurve curveHeight3;
	
	//jump time
	public AnimationCurve curveJumpTime0;
	/// <summary>
	/// initiate edits the jump-time and go-down-time curves of the selected fenotype in place. The
	/// changes persist on this component and stack if initiate runs again.
	/// </summary>
	public AnimationCurve curveJumpTime1;
	public AnimationCurve curveJumpTime2;
	public AnimationCurve curveJumpTime3;
	
	//go down time
	public AnimationCurve curveGoDownTime0;
	public AnimationCurve curveGoDownTime1;
	public AnimationCurve curveGoDownTime2;
	public AnimationCurve curveGoDownTime3;

	
	//level relation with creating character
	public float heightToJump0 = 0f;
	/// <summary>
	/// initiate sets only the selected fenotype's value to level.jumpHeight; the other three keep
	/// 0.
	/// </summary>
	public float heightToJump1 = 0f;
	public float heightToJump2 = 0f;
	public float heightToJump3 = 0f;

	//colliders in prefabs
	public BoxCollider boxcollider0;
	/// <summary>
	/// assign_boxcollider hands these out by reference, so callers receive these same collider
	/// objects.
	/// </summary>
	public BoxCollider boxcollider1;
	public BoxCollider boxcollider2;
	public BoxCollider boxcollider3;

	//parameters
	public float endOfTimeFirstLineJump2;
	/// <summary>
	/// These fenotype2 fields have no initializer. The two line-time fields stay 0 unless set in
	/// the Inspector; initiate sets the two accelerations for characters mapped to fenotype2.
	/// </summary>
	public float beginningOfTimeSecondLineJump2;
	public float accelerationToPlayAnimationToJump2;
	public float accelerationToPlayAnimationToRunDown2;

	/// <summary>
	/// Builds the level presets once, when the component starts. initiate reads them, so it has to
	/// be called after Start.
	/// </summary>
	void Start ()
	{
		// Each preset passes sixteen values to fenotypeLevel in the same order, and the leading
		// argument runs 1 to 5 across level_1 to level_5. initiate picks presets by variable, not
		// by that leading number.
		level_1 = new fenotypeLevel (1, 1f, 1f, 1f, 0.7f, 0.1f, -0.1f, 0.1f, -0.18f, 8f, 4f, 5f, 0f, 0f, 0f, 0f);
		level_2 = new fenotypeLevel (2, 1.2f, 1.1f, 1.1f, 0.4f, 0.12f, -0.1f, 0.1f, -0.18f, 7f, 4.5f, 5.5f, 0.2f, 0f, 0.1f, 0.1f);
		level_3 = new fenotypeLevel (3, 1.3f, 1.2f, 1.2f, 0.3f, 0.15f, -0.1f, 0.1f, -0.18f, 7f, 5f, 6f, 0.4f, 0f, 0.2f, 0.2f);
		level_4 = new fenotypeLevel (4, 1.4f, 1.4f, 1.4f, 0.2f, 0.16f, -0.1f, 0.1f, -0.18f, 7f, 6f, 7f, 0.6f, 0f, 0.3f, 0.3f);
		level_5 = new fenotypeLevel (5, 1.5f, 1.5f, 1f, 0.1f, 0.18f, -0.1f, 0.1f, -0.18f, 7f, 7f, 8f, 0.7f, 0f, 0.4f, 0.4f);
	}


	/// <summary>
	/// Reshapes cur in place. It shifts the first key's value by beginDes. For timing curves
	/// (curveHeight false) it also flattens the first key's tangents and shifts the last key's
	/// value by endDes. It then pulls the second key earlier by the fraction secondKey and pushes
	/// the second-to-last key later by the fraction thirdKey. A curve with fewer than two keys
	/// makes the array indexing throw.
	/// </summary>
	public void modifyCurve(AnimationCurve cur, float beginDes, float endDes, float secondKey, float thirdKey, bool curveHeight){
		// With exactly two keys, curLength - 2 is 0, so the later time shift lands on the first
		// key, not on an inner one.
		int curLength = cur.length;
		// AnimationCurve.keys returns a copy, so the edits go into curKeys and take effect only
		// when the array is assigned back at the end.
		Keyframe[] curKeys = cur.keys;

		// For example, a first value of 1 with beginDes 0.1 becomes 1.1. Offsets add to whatever
		// the curve holds now, so repeated calls stack.
		curKeys [0].value = curKeys [0].value + beginDes;

		// Height curves skip this block: their first tangents and last value stay as authored, and
		// endDes is ignored.
		if (!curveHeight) {
			// Zero in and out tangents give the curve a flat slope at its first key, after the
			// value shift above.
			curKeys[0].inTangent = 0f;
			curKeys[0].outTangent = 0f;
			// For example, a last value of 0 with endDes -0.1 becomes -0.1.
			curKeys [curLength - 1].value = curKeys [curLength - 1].value + endDes;
		}

		// Multiplies the second key's time by (1 - secondKey): time 0.5 with secondKey 0.2 becomes
		// 0.4. A negative secondKey would move the key later instead.
		curKeys [1].time = curKeys [1].time - (curKeys [1].time * secondKey);
		// Multiplies the second-to-last key's time by (1 + thirdKey): 0.8 with 0.1 becomes 0.88.
		// On a three-key curve, index 1 and curLength - 2 are the same key, so both factors apply
		// in turn, for example 0.5 to 0.4 to 0.44.
		curKeys [curLength - 2].time = curKeys [curLength - 2].time + (curKeys [curLength - 2].time * thirdKey);

		// Without this assignment every edit above would be lost, because curKeys is a separate
		// array.
		cur.keys = curKeys;
	}


	/// <summary>
	/// Maps character to one fenotype and one level preset. It copies that preset's jumpHeight,
	/// timeJumpAnimation and timeGoDownAnimation into the matching numbered fields, then reshapes
	/// that fenotype's jump-time and go-down-time curves. A character with no case leaves every
	/// field and curve unchanged.
	/// </summary>
	public void initiate ()
	{
		// Most cases differ only in the fenotype index and the preset chosen. España and Holanda
		// add extra steps.
		switch (character) {

		// Colombia, like the other plain cases, writes the group fields first and then passes the
		// preset's offsets to modifyCurve.
		case CharacterType.Colombia:
			fenotype = FenotypeType.fenotype2;
			level = level_3;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			// The jump curve takes the preset's jump offsets and the go-down curve its go-down
			// offsets. Both calls pass false, so the end-value shift and the tangent flattening
			// apply.
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		// Characters that share fenotype2 all edit curveJumpTime2 and curveGoDownTime2. Running
		// initiate again on the same component, even for another character, stacks onto the result
		// of the previous call.
		case CharacterType.Brazil:
			fenotype = FenotypeType.fenotype2;
			level = level_4;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		// fenotype0 cases write heightToJump0 and overwrite the 1f default accelerations of group
		// 0 with the preset's animation times.
		case CharacterType.Argentina:
			fenotype = FenotypeType.fenotype0;
			level = level_2;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0,level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Chile:
			fenotype = FenotypeType.fenotype2;
			level = level_4;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Uruguay:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Ecuador:
			fenotype = FenotypeType.fenotype1;
			level = level_2;
			heightToJump1 = level.jumpHeight;
			accelerationToPlayAnimationToJump1 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown1 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime1, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime1, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Mexico:
			fenotype = FenotypeType.fenotype2;
			level = level_4;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Honduras:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.EEUU:
			fenotype = FenotypeType.fenotype0;
			level = level_4;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.CostaRica:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.España:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			// España scales only the start offsets by 1.2, so an offset of 0.1 becomes 0.12. The
			// end offsets and key time shifts stay as in level_2.
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump * 1.2f, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown * 1.2f, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Suiza:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Francia:
			fenotype = FenotypeType.fenotype2;
			level = level_1;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Holanda:
			fenotype = FenotypeType.fenotype0;
			level = level_3;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			// Only Holanda reshapes a height curve. Zero offsets keep its values, and passing true
			// skips the tangents and end value, so only its second and second-to-last key times
			// move, by the jump key fractions.
			modifyCurve(curveHeight0, 0, 0, level.secondKeyToJump, level.thirdKeyToJump, true);
			break;

		case CharacterType.Inglaterra:
			// Only Inglaterra, Alemania and Ghana choose fenotype3, so only they write the group 3
			// fields and curves.
			fenotype = FenotypeType.fenotype3;
			level = level_4;
			heightToJump3 = level.jumpHeight;
			accelerationToPlayAnimationToJump3 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown3 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime3, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime3, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Portugal:
			fenotype = FenotypeType.fenotype2;
			level = level_1;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Alemania:
			fenotype = FenotypeType.fenotype3;
			level = level_1;
			heightToJump3 = level.jumpHeight;
			accelerationToPlayAnimationToJump3 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown3 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime3, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime3, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Belgica:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Italia:
			fenotype = FenotypeType.fenotype2;
			level = level_3;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Rusia:
			fenotype = FenotypeType.fenotype0;
			level = level_2;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Bosnia:
			fenotype = FenotypeType.fenotype2;
			level = level_3;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Grecia:
			fenotype = FenotypeType.fenotype2;
			level = level_3;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		// fenotype1 is chosen by Ecuador, Croacia, CostaDeMarfil and Australia.
		case CharacterType.Croacia:
			fenotype = FenotypeType.fenotype1;
			level = level_1;
			heightToJump1 = level.jumpHeight;
			accelerationToPlayAnimationToJump1 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown1 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime1, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime1, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Camerun:
			fenotype = FenotypeType.fenotype2;
			// level_5 is used by Camerun, Nigeria and CostaDeMarfil, each with a different
			// fenotype.
			level = level_5;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Nigeria:
			fenotype = FenotypeType.fenotype0;
			level = level_5;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.CostaDeMarfil:
			fenotype = FenotypeType.fenotype1;
			level = level_5;
			heightToJump1 = level.jumpHeight;
			accelerationToPlayAnimationToJump1 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown1 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime1, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime1, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Ghana:
			fenotype = FenotypeType.fenotype3;
			level = level_3;
			heightToJump3 = level.jumpHeight;
			accelerationToPlayAnimationToJump3 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown3 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime3, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime3, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Argelia:
			fenotype = FenotypeType.fenotype0;
			level = level_2;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Iran:
			fenotype = FenotypeType.fenotype2;
			level = level_1;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Japon:
			fenotype = FenotypeType.fenotype2;
			level = level_2;
			heightToJump2 = level.jumpHeight;
			accelerationToPlayAnimationToJump2 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown2 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime2, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime2, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.CoreaDelSur:
			fenotype = FenotypeType.fenotype0;
			level = level_1;
			heightToJump0 = level.jumpHeight;
			accelerationToPlayAnimationToJump0 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown0 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime0, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime0, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
			
		case CharacterType.Australia:
			fenotype = FenotypeType.fenotype1;
			level = level_3;
			heightToJump1 = level.jumpHeight;
			accelerationToPlayAnimationToJump1 = level.timeJumpAnimation;
			accelerationToPlayAnimationToRunDown1 = level.timeGoDownAnimation;
			modifyCurve(curveJumpTime1, level.beginDesviation_Jump, level.endDestivation_Jump, level.secondKeyToJump, level.thirdKeyToJump, false);
			modifyCurve(curveGoDownTime1, level.beginDesviation_GoDown, level.endDestivation_GoDown, level.secondKeyToGoDown, level.thirdKeyToGoDown, false);
			break;
		}
	}

	/// <summary>
	/// Samples type's height curve at accum and scales the sample by level.jumpHeight; a sample of
	/// 0.5 with jumpHeight 1.2 gives 0.6. The height comes from the preset chosen by initiate, not
	/// from type, so initiate must run first. A type without a case returns 0.
	/// </summary>
	public float evaluate_curve_height(FenotypeType type, float accum)
	{
		switch (type) {
		
		case FenotypeType.fenotype0:
			return(level.jumpHeight * curveHeight0.Evaluate (accum));
			
		case FenotypeType.fenotype1:
			return(level.jumpHeight * curveHeight1.Evaluate (accum));
			
		case FenotypeType.fenotype2:
			return(level.jumpHeight * curveHeight2.Evaluate (accum));
			
		case FenotypeType.fenotype3:
			return(level.jumpHeight * curveHeight3.Evaluate (accum));
			
		default:
			return(0);
		}
	}

	/// <summary>
	/// Returns the jump-time curve value at accum for type, including any reshaping done by
	/// initiate. A type without a case returns 0.
	/// </summary>
	public float evaluate_curve_JumpTime(FenotypeType type, float accum)
	{
		switch (type) {
			
		case FenotypeType.fenotype0:
			return(curveJumpTime0.Evaluate (accum));
			
		case FenotypeType.fenotype1:
			return(curveJumpTime1.Evaluate (accum));
			
		case FenotypeType.fenotype2:
			return(curveJumpTime2.Evaluate (accum));
			
		case FenotypeType.fenotype3:
			return(curveJumpTime3.Evaluate (accum));
			
		default:
			return(0f);
		}
	}

	/// <summary>
	/// Works the same way as evaluate_curve_JumpTime, but on the go-down curves; a type without a
	/// case returns 0.
	/// </summary>
	public float evaluate_curve_GoDownTime(FenotypeType type, float accum)
	{
		switch (type) {
			
		case FenotypeType.fenotype0:
			return(curveGoDownTime0.Evaluate (accum));
			
		case FenotypeType.fenotype1:
			return(curveGoDownTime1.Evaluate (accum));
			
		case FenotypeType.fenotype2:
			return(curveGoDownTime2.Evaluate (accum));
			
		case FenotypeType.fenotype3:
			return(curveGoDownTime3.Evaluate (accum));
			
		default:
			return(0);
		}
	}

	//funcion para fijar los parametros de anticipaciones de los colliders de la valla del juego
	public void setAdjustmenfOfColliderParams(GameObject player, FenotypeType type, PlayerConnectionType connectionType){

		// Copies one fenotype's fence scale, the two line times, the two jump-line times and the
		// two accelerations onto player. local writes to PlayerControlAnimated; local2, remote and
		// CPU write to PlayerControlAnimated_Remote. Both paths write the accelerations to
		// AnimationControl, so the player must carry those components. The accelerations reflect
		// the preset only if initiate ran before this call.
		switch (connectionType) {

		case PlayerConnectionType.local: 
			// A type without a case copies nothing, and the player keeps its previous values.
			switch (type){
				
			case FenotypeType.fenotype0:
			player.GetComponent<PlayerControlAnimated> ().scaleFenceHeigh = scaleFenceHeight0;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine0;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLine = endOfTimeFirstLine0;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump0;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump0;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump0;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown0;
				break;
				
			case FenotypeType.fenotype1:			
			player.GetComponent<PlayerControlAnimated> ().scaleFenceHeigh = scaleFenceHeight1;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine1;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLine = endOfTimeFirstLine1;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump1;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump1;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump1;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown1;
				break;
				
			case FenotypeType.fenotype2:
			player.GetComponent<PlayerControlAnimated> ().scaleFenceHeigh = scaleFenceHeight2;
			// The assignments come in a different order than in fenotype0 and fenotype1, but each
			// targets a separate field, so the order has no effect.
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump2;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump2;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump2;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown2;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine2;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLine = endOfTimeFirstLine2;				
				break;
				
			case FenotypeType.fenotype3:
			player.GetComponent<PlayerControlAnimated> ().scaleFenceHeigh = scaleFenceHeight3;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump3;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump3;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump3;
			player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown3;
			player.GetComponent<PlayerControlAnimated> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine3;
			player.GetComponent<PlayerControlAnimated> ().endOfTimeFirstLine = endOfTimeFirstLine3;	
				break;				
			}
			break;

		// local2, remote and CPU fall through to one branch, so all three receive identical values
		// on the _Remote controller.
		case PlayerConnectionType.local2:
		case PlayerConnectionType.remote:
		case PlayerConnectionType.CPU:
			switch (type){
				
			case FenotypeType.fenotype0:
				player.GetComponent<PlayerControlAnimated_Remote> ().scaleFenceHeigh = scaleFenceHeight0;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump0;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump0;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump0;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown0;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine0;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLine = endOfTimeFirstLine0;
				break;
				
			case FenotypeType.fenotype1:			
				player.GetComponent<PlayerControlAnimated_Remote> ().scaleFenceHeigh = scaleFenceHeight1;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump1;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump1;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump1;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown1;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine1;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLine = endOfTimeFirstLine1;
				break;
				
			case FenotypeType.fenotype2:
				player.GetComponent<PlayerControlAnimated_Remote> ().scaleFenceHeigh = scaleFenceHeight2;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump2;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump2;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump2;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown2;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine2;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLine = endOfTimeFirstLine2;				
				break;
				
			case FenotypeType.fenotype3:
				player.GetComponent<PlayerControlAnimated_Remote> ().scaleFenceHeigh = scaleFenceHeight3;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLineJump = beginningOfTimeSecondLineJump3;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLineJump = endOfTimeFirstLineJump3;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToJump = accelerationToPlayAnimationToJump3;
				player.GetComponent<AnimationControl> ().accelerationToPlayAnimationToRunDown = accelerationToPlayAnimationToRunDown3;
				player.GetComponent<PlayerControlAnimated_Remote> ().beginningOfTimeSecondLine = beginningOfTimeSecondLine3;
				player.GetComponent<PlayerControlAnimated_Remote> ().endOfTimeFirstLine = endOfTimeFirstLine3;	
				break;				
			}
			break;
		}
	}

		
	//funcion para rellenar el collider de los player
	public void assign_boxcollider(FenotypeType type, ref BoxCollider col){
		// Points the caller's variable at this component's collider for type. Because col is ref,
		// the caller's variable is replaced; no collider settings are copied. An unmatched type
		// leaves col as it was.
		switch (type) {
		
		case FenotypeType.fenotype0:
			col = boxcollider0;
			break;
		
		case FenotypeType.fenotype1:
			col = boxcollider1;
			break;
		
		case FenotypeType.fenotype2:
			col = boxcollider2;
			break;
		
		case FenotypeType.fenotype3:
			col = boxcollider3;
			break;
		}
	}

	public void createPlayer(){

	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
