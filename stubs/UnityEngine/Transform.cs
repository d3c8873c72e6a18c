// Stand-in for the Unity engine (it is not rebuilt here): Transform, a position and an angle about
// z, kept relative to the parent, so children follow it; walking a Transform walks its children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		internal float angle;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Euler(0, 0, -parentTransform.rotation.angle) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, angle + (parentTransform == null ? 0 : parentTransform.rotation.angle)); }
			set { angle = value.angle - (parentTransform == null ? 0 : parentTransform.rotation.angle); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			if(parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null)
				value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			angle += eulers.z;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
