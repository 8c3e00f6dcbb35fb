// Stand-in for the game engine's built-in components and small types, not the engine: they hold
// the data the scripts set and read. Nothing is rendered, simulated or played back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        /// <summary>Turns about the object's own axes, by degrees.</summary>
        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.Euler(x, y, z);
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        // There is no animation playback here.
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>Keeps which clip plays; clips are known by name only.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string clip]
        {
            get
            {
                // A clip that was never added still gets a new state here, with speed 1, unlike
                // Unity, whose indexer gives null for an unknown clip.
                if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
                return s;
            }
        }

        public void Play(string clip)
        {
            playing = clip;
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string clip)
        {
            if (playing == clip) playing = null;
        }

        public bool IsPlaying(string clip)
        {
            return playing == clip;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            // Adds the motion straight to the position with no collision test and returns nothing,
            // unlike Unity's CharacterController.Move, which stops at colliders and returns
            // collision flags.
            transform.position += motion;
        }
    }

    /// <summary>What a collision message carries; the host makes one with the other object.</summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public Vector3 velocity { get; set; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        public bool enabled { get; set; } = true;

        /// <summary>Returns a copy; only assigning the array back changes the renderer.</summary>
        public Material[] materials
        {
            // Clones only the array, so its entries are the same Material objects that were
            // assigned, unlike Unity, where reading materials makes new material instances for the
            // renderer.
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            triangles = new int[0];
        }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true from here on, unlike Unity, where it turns false when the clip
            // ends.
            isPlaying = true;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>What LoadLevelAsync returns; scenes are not loaded here, so it never completes.</summary>
    public class AsyncOperation
    {
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; }
        public float progress { get; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.SceneManagement
{
}
