// A plain stand-in for the Unity engine: cameras, sound, animation, rendering, text and physics, doing the plain work only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		// No projection: the ray looks along +z through screen x, y taken as world x, y.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) Host.Print("Sound: " + clip.name); }
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		float end;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return playing != null && Time.timeSinceLevelLoad < end; } }
		public bool IsPlaying(string name) { return isPlaying && playing == name; }
		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string name)
		{
			if (IsPlaying(name)) return true;
			if (name != playing) Host.Print("Animation: " + gameObject.name + " plays " + name);
			playing = name;
			end = Time.timeSinceLevelLoad + (clip != null && clip.name == name ? clip.length : 1);
			return true;
		}

		public void CrossFade(string name) { Play(name); }

		// Plays its clip on start, as Unity's Animation does by default.
		internal override void Begin() { Play(); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider : Behaviour { }

	public class CharacterController : Collider
	{
		// The ground is the plane y = 0.
		public bool isGrounded { get { return transform.position.y == 0; } }

		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
			return true;
		}

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }

		// Every active, enabled collider is a box of its position ± localScale / 2; a box holding the origin is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			direction = direction.normalized;
			foreach (GameObject go in Host.objects)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position, half = go.transform.localScale / 2;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { p.x - Math.Abs(half.x), p.y - Math.Abs(half.y), p.z - Math.Abs(half.z) };
				float[] hi = { p.x + Math.Abs(half.x), p.y + Math.Abs(half.y), p.z + Math.Abs(half.z) };
				float near = 0, far = Mathf.Infinity;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= o[i] >= lo[i] && o[i] <= hi[i];
					if (Math.Abs(d[i]) < 1e-7f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (inside || near > far || near > distance || near >= hitInfo.distance) continue;
				hitInfo.collider = c;
				hitInfo.distance = near;
			}
			return hitInfo.collider != null;
		}
	}
}
