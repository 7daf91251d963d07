// Stand-in for the Unity engine's built-in components. Nothing renders, plays sound or finds
// contacts: these hold the state that src/ sets and reads.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		// The first active camera tagged MainCamera.
		public static Camera main => Engine.objects.Where(o => o.active && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public sealed class AnimationState
	{
		public float speed = 1;
		// Seconds at speed 1; the blank placeholder clips have none.
		public float length;
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// The clip that CrossFade or Play set last.
		public string playing { get; private set; }

		public void AddClip(string name) => states[name] = new AnimationState();

		// An unknown clip gives null, as in the engine.
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public bool Play(string name)
		{
			if (!states.ContainsKey(name)) return false;
			playing = name;
			return true;
		}

		public void CrossFade(string name) => Play(name);
		public bool IsPlaying(string name) => playing == name;

		internal override void CopyFrom(Component source)
		{
			Animation a = (Animation)source;
			states = a.states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed, length = s.Value.length });
			playing = a.playing;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public sealed class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class GUIStyle
	{
	}

	public static class GUI
	{
		// The texts drawn in the last frame's OnGUI.
		public static readonly List<string> drawn = new List<string>();

		public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(text);
	}

	public struct RaycastHit
	{
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		// A force over one 0.02 s physics step; there is no gravity.
		public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;

		// There is no physics world, so a sweep hits nothing.
		public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			return false;
		}
	}

	public sealed class Collider : Component
	{
	}

	public sealed class Collision
	{
		readonly Collider other;

		public Collision(Collider other) { this.other = other; }

		public GameObject gameObject => other.gameObject;
	}

	public class Texture : Object
	{
	}

	public sealed class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture mainTexture;

		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : default;
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = new Color(1, 1, 1);
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}
}
