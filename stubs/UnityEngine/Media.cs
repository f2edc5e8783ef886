// Stand-in of Unity 4's meshes, renderers, sound and animation (namespace UnityEngine), not the
// engine: nothing is drawn or heard; clips are names with a length, and time advances each frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Mesh : Object
    {
        Vector3[] meshVertices = new Vector3[0], meshNormals = new Vector3[0];
        readonly List<int[]> subMeshes = new List<int[]>();

        public Vector3[] vertices { get { return (Vector3[])meshVertices.Clone(); } set { meshVertices = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])meshNormals.Clone(); } set { meshNormals = (Vector3[])value.Clone(); } }
        public int subMeshCount { get { return subMeshes.Count; } }
        public int[] GetTriangles(int submesh) { return (int[])subMeshes[submesh].Clone(); }
        public void SetTriangles(int[] triangles, int submesh) { subMeshes[submesh] = (int[])triangles.Clone(); }

        /// <summary>A unit cube: four vertices and two triangles a face, normals outward.</summary>
        internal static Mesh Cube()
        {
            List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            List<int> t = new List<int>();
            foreach (Vector3 normal in new[] { Vector3.right, -Vector3.right, Vector3.up, -Vector3.up, Vector3.forward, Vector3.back })
            {
                Vector3 a = new Vector3(normal.y, normal.z, normal.x), b = Vector3.Cross(normal, a);
                int first = v.Count;
                foreach (int corner in new[] { 0, 1, 3, 2 })
                {
                    v.Add((normal + a * (corner % 2 * 2 - 1) + b * (corner / 2 * 2 - 1)) * 0.5f);
                    n.Add(normal);
                }
                t.AddRange(new[] { first, first + 1, first + 2, first, first + 2, first + 3 });
            }
            Mesh mesh = new Mesh { name = "Cube", vertices = v.ToArray(), normals = n.ToArray() };
            mesh.subMeshes.Add(t.ToArray());
            return mesh;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get; set; } = new Material[1];
        public Material[] materials { get { return sharedMaterials.ToArray(); } set { sharedMaterials = value.ToArray(); } }
        public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }

        /// <summary>The stand-in shares the material instead of copying it.</summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float played;

        public AudioClip clip { get; set; }

        /// <summary>True from Play until the clip's length has passed, after any PlayDelayed delay.</summary>
        public bool isPlaying { get { return playing && clip != null && played < clip.length; } }

        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { playing = true; played = -delay; }
        public void Stop() { playing = false; }

        /// <summary>Not heard, and not counted in isPlaying.</summary>
        public void PlayOneShot(AudioClip clip) { }

        internal void Advance(float seconds) { if (isPlaying) played += seconds; }
    }

    public class AnimationState
    {
        public float time { get; set; }
        public float speed { get; set; } = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The clip being played, for the host to read (Play stops the one before).</summary>
        public string playing { get; private set; }

        /// <summary>No clip assets exist: a state is made on first use.</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) { return playing == name; }

        internal void Advance(float seconds) { if (playing != null) this[playing].time += this[playing].speed * seconds; }
    }
}
