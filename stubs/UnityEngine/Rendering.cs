// Stand-in for the Unity engine: plain stand-ins for what has no engine here (rendering, sound, physics,
// assets), keeping what is set on them and printing what a player would see or hear; and the attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { internal Type m_Type; public RequireComponent(Type requiredComponent) { m_Type = requiredComponent; } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }

    // Assets: the host makes them with `new` and a name.
    public class ScriptableObject : Object { }
    public class Material : Object { public Texture mainTexture { get; set; } }
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public void Play() => Sound(clip);
        public void PlayOneShot(AudioClip clip) => Sound(clip);
        /// <summary>
        /// Stop does nothing in this stub, whereas Unity's AudioSource.Stop halts the clip that is
        /// playing.
        /// </summary>
        public void Stop() { }
        void Sound(AudioClip c) { if (c && !mute && isActiveAndEnabled) Host.Print("sound: " + c.name); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// The screen point is ignored: the ray always starts at the camera and runs along its
        /// forward, while Unity casts it through the given pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.forward);
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        public float speed { get; set; } = 1;
        public void SetInteger(string name, int value) => m_Ints[name] = value;
    }

    public class Renderer : Component
    {
        Material m_Material;
        public bool enabled { get; set; } = true;
        public Material material { get => m_Material ??= new Material(); set => m_Material = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public bool loop { get; set; }
        public int numCapVertices { get; set; }
        public int positionCount { get => m_Positions.Length; set => Array.Resize(ref m_Positions, Math.Max(0, value)); }
        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, m_Positions.Length);
            Array.Copy(m_Positions, positions, n);
            return n;
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public bool autoConfigureConnectedAnchor { get; set; } = true;
    }
    public class SpringJoint : Joint { }

    public class Collider : Component { }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; }
    public class Collider2D : Behaviour { }

    public static class Physics
    {
        // No physics engine here: a ray hits nothing.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default; return false; }
    }
}
