/*
 * Each method reads the value it changes (a Vector3, Vector2 or Color, all structs), edits the
 * chosen components on that copy and writes it back whole; a getter such as t.position returns a
 * copy, so a component set on the getter's result would be lost or refused by the compiler. No
 * method checks its target for null, and none keeps state.
 */
using UnityEngine;

/// <summary>
/// Shortcuts that set some components of a transform's position, scale or Euler angles, of a
/// material's texture offset or of a colour's alpha, and keep the others. Position and EulerAngles
/// work in world space like transform.position and transform.eulerAngles, localEulerAngles in the
/// parent's space, and Scale on localScale. The "f" forms give one value to both axes.
/// </summary>
public static class ExtensionMethods {

	/// <summary>
	/// Writing position moves the transform in world space, so its children follow, e.g.
	/// PositionY(0) puts the transform at world height 0 whatever its parent.
	/// </summary>
	public static void PositionX(this Transform t, float x){ Vector3 v = t.position; v.x = x; t.position = v; }
	public static void PositionY(this Transform t, float y){ Vector3 v = t.position; v.y = y; t.position = v; }
	public static void PositionZ(this Transform t, float z){ Vector3 v = t.position; v.z = z; t.position = v; }
	public static void PositionXY(this Transform t, float x, float y){ Vector3 v = t.position; v.x = x; v.y = y; t.position = v; }
	public static void PositionXZ(this Transform t, float x, float z){ Vector3 v = t.position; v.x = x; v.z = z; t.position = v; }
	public static void PositionYZ(this Transform t, float y, float z){ Vector3 v = t.position; v.y = y; v.z = z; t.position = v; }

	/// <summary>
	/// localScale is relative to the parent, e.g. ScaleX(1) under a parent scaled by 2 gives a
	/// world width of 2.
	/// </summary>
	public static void ScaleX(this Transform t, float x){ Vector3 v = t.localScale; v.x = x; t.localScale = v; }
	public static void ScaleY(this Transform t, float y){ Vector3 v = t.localScale; v.y = y; t.localScale = v; }
	public static void ScaleZ(this Transform t, float z){ Vector3 v = t.localScale; v.z = z; t.localScale = v; }
	public static void ScaleXY(this Transform t, float x, float y){ Vector3 v = t.localScale; v.x = x; v.y = y; t.localScale = v; }
	public static void ScaleXZ(this Transform t, float x, float z){ Vector3 v = t.localScale; v.x = x; v.z = z; t.localScale = v; }
	public static void ScaleYZ(this Transform t, float y, float z){ Vector3 v = t.localScale; v.y = y; v.z = z; t.localScale = v; }
	/// <summary>
	/// For example, ScaleXYf(0.5f) on a scale of (1, 1, 3) gives (0.5, 0.5, 3).
	/// </summary>
	public static void ScaleXYf(this Transform t, float xy){ t.ScaleXY(xy, xy); }
	public static void ScaleXZf(this Transform t, float xz){ t.ScaleXZ(xz, xz); }

	/// <summary>
	/// Unity reads eulerAngles back normalized to 0..360 and rebuilds all three axes from the
	/// rotation, so a value set here can read back different but equal, e.g. -90 reads back as 270.
	/// </summary>
	public static void EulerAnglesX(this Transform t, float x){ Vector3 v = t.eulerAngles; v.x = x; t.eulerAngles = v; }
	public static void EulerAnglesY(this Transform t, float y){ Vector3 v = t.eulerAngles; v.y = y; t.eulerAngles = v; }
	public static void EulerAnglesZ(this Transform t, float z){ Vector3 v = t.eulerAngles; v.z = z; t.eulerAngles = v; }
	public static void EulerAnglesXY(this Transform t, float x, float y){ Vector3 v = t.eulerAngles; v.x = x; v.y = y; t.eulerAngles = v; }
	public static void EulerAnglesXZ(this Transform t, float x, float z){ Vector3 v = t.eulerAngles; v.x = x; v.z = z; t.eulerAngles = v; }
	public static void EulerAnglesYZ(this Transform t, float y, float z){ Vector3 v = t.eulerAngles; v.y = y; v.z = z; t.eulerAngles = v; }
	public static void EulerAnglesXYf(this Transform t, float xy){ t.EulerAnglesXY(xy, xy); }
	public static void EulerAnglesXZf(this Transform t, float xz){ t.EulerAnglesXZ(xz, xz); }
	public static void EulerAnglesYZf(this Transform t, float yz){ t.EulerAnglesYZ(yz, yz); }

	public static void localEulerAnglesX(this Transform t, float x){ Vector3 v = t.localEulerAngles; v.x = x; t.localEulerAngles = v; }
	public static void localEulerAnglesY(this Transform t, float y){ Vector3 v = t.localEulerAngles; v.y = y; t.localEulerAngles = v; }
	public static void localEulerAnglesZ(this Transform t, float z){ Vector3 v = t.localEulerAngles; v.z = z; t.localEulerAngles = v; }

	/// <summary>
	/// The float form adds the same amount to both axes, e.g. 0.1 per call moves the offset (0, 0)
	/// to (0.1, 0.1), then to (0.2, 0.2).
	/// </summary>
	public static void IncreaseOffsetXY(this Material m, float xy){ m.IncreaseOffsetXY(new Vector2(xy, xy)); }
	public static void IncreaseOffsetXY(this Material m, Vector2 xy){ m.mainTextureOffset = m.mainTextureOffset + xy; }
	public static void SetOffsetX(this Material m, float x){ Vector2 v = m.mainTextureOffset; v.x = x; m.mainTextureOffset = v; }

	/// <summary>
	/// The Color is taken by value, so the caller's colour keeps its alpha; only the returned copy
	/// has the new alpha, e.g. Color.red with 0.5 gives (1, 0, 0, 0.5).
	/// </summary>
	public static Color GetColorNewA(this Color c, float a){ c.a = a; return c; }
}
