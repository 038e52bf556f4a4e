// Stand-in for the Unity engine's built-in components: physics 2D, sprites, animator, camera, audio and UI.
using System;

namespace UnityEngine
{
	// Mass 1, no gravity and no collisions: each frame's step turns the forces into velocity and moves.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity; // degrees a second about z
		internal Vector2 force;

		public void AddForce(Vector2 added) => force += added;
	}

	// Added to its object's Rigidbody2D every step while enabled.
	public class ConstantForce2D : Behaviour
	{
		public Vector2 force;
	}

	// Stand-in only: the example reports a contact with the other object.
	public class Collision2D(GameObject other)
	{
		public GameObject gameObject => other;
	}

	public class Sprite : Object;

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour;

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	// Stand-in for the speaker: Play writes the sound's name to the console.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Playing " + gameObject.name);
		}

		public void Stop() => isPlaying = false;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
