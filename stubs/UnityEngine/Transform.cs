// Stand-in for the Unity engine (UnityEngine): the transform hierarchy, with world and local
// position, rotation, Euler angles and scale, children, LookAt, Rotate, RotateAround and Translate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, System.Collections.IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		/// <summary>Keeps the world position, rotation and scale, as the engine does by default.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 p = position, s = lossyScale; Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = p; rotation = r;
			Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
			localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
		}
		static float Div(float a, float b) { return Math.Abs(b) < 1e-8f ? a : a / b; }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>A child by name, or by a '/' path of names.</summary>
		public Transform FindChild(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				current = current.children.FirstOrDefault(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}
		public System.Collections.IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<T> FindInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy) yield break;
			foreach (Component c in gameObject.components) if (!c.destroyed && c is T) yield return (T)(object)c;
			foreach (Transform child in children.ToList())
				foreach (T found in child.FindInChildren<T>(includeInactive)) yield return found;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// A plain field, not linked to localPosition or to anchors, whereas in Unity setting
		/// anchoredPosition moves the RectTransform.
		/// </summary>
		public Vector2 anchoredPosition;
	}
}
