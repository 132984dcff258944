// Engine stand-in: what the scenes hold to be seen and hit - renderers, materials, text, lines, colliders
// and the camera.
using System;

namespace UnityEngine {
	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object {
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Font : Object {
		public Material material = new Material();
	}

	public class TextMesh : Component {
		public string text;
		public Font font = new Font();
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class LineRenderer : Renderer {
		public bool useWorldSpace = true;
		public float startWidth, endWidth;
		private Vector3[] positions = new Vector3[0];

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
	}

	// A box of the given size around the object's position, with no rotation.
	public class Collider : Component {
		public Vector3 size = Vector3.one;

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			Vector3 min = transform.position - size * 0.5f, max = transform.position + size * 0.5f;
			float near = 0, far = maxDistance;
			for(int i = 0; i < 3; i++) {
				float origin = ray.origin[i], direction = ray.direction[i];
				if(Math.Abs(direction) < 1e-6f) {
					if(origin < min[i] || origin > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - origin) / direction, t2 = (max[i] - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if(near > far) return false;
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	// One fixed projection: the camera looks straight down (-y), 100 screen pixels to a world unit, the screen
	// centre over the camera's x and z; screen y (from the bottom) grows with world z.
	public class Camera : Behaviour {
		private const float PixelsPerUnit = 100f;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 origin = transform.position + new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, 0, (p.y - Screen.height / 2f) / PixelsPerUnit);
			return new Ray(origin, new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2f + d.x * PixelsPerUnit, Screen.height / 2f + d.z * PixelsPerUnit, -d.y);
		}
	}
}
