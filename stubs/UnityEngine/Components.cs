// Stand-in for Unity: sound, rendering and legacy particle components, textures, meshes and WWW. Nothing is drawn or played; the values the scripts set are kept.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		/// <summary>How often a script started the sound.</summary>
		public int plays;
		public void Play() { plays++; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// A plain perspective projection: x and y from 0 to 1 across the view, z the depth.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			float z = Mathf.Abs(local.z) < 1E-05f ? 1E-05f : local.z;
			return new Vector3(0.5f + local.x / (z * half * aspect) * 0.5f, 0.5f + local.y / (z * half) * 0.5f, local.z);
		}
	}

	public class Light : Behaviour
	{
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color color) { colors[name] = color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true;
		public bool receiveShadows = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public int vertexCount;

		public void CombineMeshes(CombineInstance[] combine)
		{
			vertexCount = combine.Where(c => c.mesh != null).Sum(c => c.mesh.vertexCount);
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minSize = 1f;
		public float maxSize = 1f;
		public Vector3 localVelocity;
		public Vector3 rndVelocity;
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleAnimator : Component { }

	public class Texture : Object { }

	/// <summary>A blank, named placeholder for the game's art.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class WWW
	{
		readonly string url;
		public WWW(string url) { this.url = url; }

		/// <summary>Reads a local file:// picture into a named placeholder (blank when the file is missing).</summary>
		public Texture2D texture
		{
			get
			{
				string path = url.StartsWith("file://") ? url.Substring(7) : url;
				return new Texture2D(File.Exists(path) ? Path.GetFileName(path) : "");
			}
		}
	}
}
