// Stand-in for the Unity engine's physics, animation, rendering and audio components: plain data,
// with no simulation, drawing or sound; a played sound is printed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	/// <summary>
	/// Forces and torques change the velocities over one frame; nothing moves the body but the host.
	/// </summary>
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * Time.deltaTime; }
	}

	public enum PhysicMaterialCombine
	{
		Average,
		Multiply,
		Minimum,
		Maximum
	}

	public class PhysicMaterial : Object
	{
		public PhysicMaterialCombine frictionCombine;
		public PhysicMaterialCombine bounceCombine;
		public float dynamicFriction;
		public float staticFriction;
		public float staticFriction2;
		public float bounciness;

		public PhysicMaterial(string name)
		{
			this.name = name;
		}
	}

	public class Collider : Component
	{
		public PhysicMaterial material;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}

	public class FixedJoint : Joint
	{
	}

	public class ConfigurableJoint : Joint
	{
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class AnimationState
	{
		public float normalizedTime;
		public float speed = 1f;
	}

	/// <summary>
	/// Records the clip being played and its speed; Play() plays the clip named like the object.
	/// </summary>
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public string playingClip { get; private set; }
		public float playingSpeed { get; private set; }

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public bool Play()
		{
			return Play(name);
		}

		public bool Play(string clip)
		{
			playingClip = clip;
			playingSpeed = this[clip].speed;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Play prints "sound: NAME". Clips have no length here, so a sound that does not loop is over at once.
	/// </summary>
	public class AudioSource : Behaviour
	{
		private bool playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get { return playing && loop; } }

		public void Play()
		{
			playing = true;
			Debug.Log("sound: " + (clip == null ? "none" : clip.name));
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
