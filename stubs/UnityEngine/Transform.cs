// Stand-in for Unity: Transform keeps local position, rotation and scale under its parent and converts them to world ones.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parent_transform != null) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent_transform == null ? localPosition : parent_transform.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = parent_transform == null ? value : parent_transform.localToWorldMatrix.inverse.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent_transform == null ? localRotation : parent_transform.rotation * localRotation; }
			set { localRotation = parent_transform == null ? value : Quaternion.Inverse(parent_transform.rotation) * value; }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 own = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent_transform == null ? own : parent_transform.localToWorldMatrix * own;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		/// <summary>
		/// Looks only at direct children by exact name, whereas Unity also follows slash-separated
		/// paths.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}
	}
}
