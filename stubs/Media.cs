// Stand-in for the Unity engine: animation, audio, meshes, materials and sprites. The animator
// plays states by name for a length the host gives; the audio source keeps only a play time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> lengths = new Dictionary<int, float>();
        int state;
        float normalizedTime;
        int? nextState;
        float nextTime;

        /// <summary>Host control: the length in seconds of the state of that name.</summary>
        public void SetStateLength(string stateName, float seconds) => lengths[StringToHash(stateName)] = seconds;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        /// <summary>Starts the state of that name at the next animation step.</summary>
        public void SetTrigger(string name) => Play(StringToHash(name), 0, 0);

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            nextState = stateNameHash;
            nextTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, normalizedTime);

        /// <summary>A state that does not loop: its time keeps growing past 1.</summary>
        internal override void Tick(float deltaTime)
        {
            if (nextState.HasValue)
            {
                state = nextState.Value;
                normalizedTime = nextTime;
                nextState = null;
            }
            else
            {
                normalizedTime += deltaTime / (lengths.TryGetValue(state, out float length) ? length : 1);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int fullPathHash, float normalizedTime)
        {
            this.fullPathHash = fullPathHash;
            this.normalizedTime = normalizedTime;
        }

        public int fullPathHash { get; }
        public float normalizedTime { get; }
    }

    public struct AnimatorClipInfo
    {
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        /// <summary>Plays from the current time, or from the start once the clip has ended.</summary>
        public void Play()
        {
            isPlaying = clip != null;
            if (time >= clip?.length)
            {
                time = 0;
            }
        }

        internal override void Tick(float deltaTime)
        {
            if (!isPlaying)
            {
                return;
            }
            time += deltaTime;
            if (time >= clip.length)
            {
                isPlaying = false;
                time = 0;
            }
        }
    }

    public class Mesh : Object
    {
        List<int[]> subMeshes = new List<int[]> { new int[0] };

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];

        public int subMeshCount
        {
            get => subMeshes.Count;
            set => subMeshes = Enumerable.Range(0, value).Select(i => i < subMeshes.Count ? subMeshes[i] : new int[0]).ToList();
        }

        public void SetTriangles(int[] triangles, int submesh) => subMeshes[submesh] = triangles;

        public int[] GetTriangles(int submesh) => subMeshes[submesh];
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get; set; } = new Material[0];
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    /// <summary>Its name is the image file's path.</summary>
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }
}
