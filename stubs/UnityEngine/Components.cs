// Stand-in for the Unity engine: the built-in components and assets the game's scripts use
// (Camera, AudioSource, AudioListener, colliders, Collision, Rigidbody, renderers, Material,
// ParticleSystem, Animator, Animation) and the inspector attributes. Nothing is drawn or simulated:
// each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main =>
			Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
	}

	/// <summary>Its time runs on with each frame while the listener is not paused.</summary>
	public class AudioSource : Behaviour
	{
		public float time;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class Collision
	{
		internal Collision(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; }

		public Transform transform => gameObject.transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	/// <summary>material and sharedMaterial are the same asset here.</summary>
	public class Renderer : Component
	{
		public Material sharedMaterial;
		public int sortingOrder;

		public Material material { get => sharedMaterial; set => sharedMaterial = value; }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color = Color.white;

		public Material(string name) { this.name = name; }

		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(0f, 0f);

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour { }

	public class Animation : Behaviour { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}
