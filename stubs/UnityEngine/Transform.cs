// Stand-in for Unity's engine (UnityEngine): the transform hierarchy. World position, rotation and
// scale combine through the parents; setting the parent keeps the world values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		[NonSerialized] Transform parentTransform;
		[NonSerialized] readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
				localScale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
				{
					return localPosition;
				}
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
				}
				else
				{
					localPosition = Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
				}
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// Finds a descendant by a path of child names such as "RateBtn/Text"; null when absent.
		/// </summary>
		public Transform FindChild(string path)
		{
			Transform current = this;
			foreach (string childName in path.Split('/'))
			{
				current = current.children.Find(child => child.name == childName);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.World)
			{
				rotation = turn * rotation;
			}
			else
			{
				localRotation = localRotation * turn;
			}
		}

		public IEnumerator GetEnumerator()
		{
			// The loop walks a copy taken when it starts, so children reparented or added during a
			// foreach don't change what it visits. Unity's Transform enumerator reads children by
			// index as it goes, so reparenting mid-loop can skip a child there.
			return children.ToArray().GetEnumerator();
		}

		/// <summary>
		/// This object and all its descendants, parents before children.
		/// </summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { gameObject };
			foreach (Transform child in children)
			{
				tree.AddRange(child.Tree());
			}
			return tree;
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}
}
