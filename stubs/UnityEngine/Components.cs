// Stand-in for the Unity engine (UnityEngine): sound, colliders, the rigidbody and particles.
// Nothing is simulated: the speaker prints, a force is only added to a kept velocity, collisions
// come from the player, and a particle system is alive by its duration.
namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + (clip != null ? clip.name : "(none)")); }
	}

	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }

	public class Collision {
		public GameObject gameObject;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public class ParticleSystem : Component {
		public bool loop;
		public float duration = 1f;
		private bool bPlaying;
		private float fEnd;

		// Plays on awake.
		void Awake() { Play(); }
		public void Play() { bPlaying = true; fEnd = Time.time + duration; }
		// The particles already out live on for one duration.
		public void Stop() { bPlaying = false; fEnd = Time.time + duration; }
		public bool IsAlive() { return (bPlaying && loop) || Time.time < fEnd; }
	}
}
