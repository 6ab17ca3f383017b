// Stand-in for Unity's engine (UnityEngine): renderers, materials, textures, cameras, 2D bodies and
// audio. Nothing is drawn, simulated or heard; each keeps what the scripts set and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		[NonSerialized] Material instance;

		/// <summary>
		/// The renderer's own copy of its shared material, made on first use and kept.
		/// </summary>
		public Material material
		{
			get
			{
				if (instance == null || sharedMaterial != instance)
				{
					instance = new Material(sharedMaterial);
					sharedMaterial = instance;
				}
				return instance;
			}
			set
			{
				instance = value;
				sharedMaterial = value;
			}
		}

		/// <summary>
		/// The world box of the object's unit mesh: centred on its position, sized by its world scale.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
			}
		}
	}

	/// <summary>
	/// An orthographic camera: orthographicSize is half the view's height in world units.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * offset;
		}
	}

	/// <summary>
	/// No physics runs: the body keeps what is set, and AddForce changes velocity by force / mass.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public float gravityScale = 1;
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce(Vector2 force)
		{
			velocity = velocity + force / mass;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing aloud; it records the clips it was asked to play.
	/// </summary>
	public class AudioSource : Component
	{
		[NonSerialized] public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
