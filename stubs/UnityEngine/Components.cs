// Stand-in for the Unity engine: the assets and components the game's scripts use.
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Rigidbody2D : Component { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    /// <summary>Draws straight segments between its world-space positions.</summary>
    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public Material material;
        public Material sharedMaterial { get => material; set => material = value; }
        public Color startColor = Color.white;
        public Color endColor = Color.white;

        public int positionCount => positions.Length;

        public void SetPositions(Vector3[] points) => positions = (Vector3[])points.Clone();

        public Vector3 GetPosition(int index) => positions[index];

        internal override Component CloneFor(GameObject owner)
        {
            LineRenderer copy = (LineRenderer)base.CloneFor(owner);
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }

    /// <summary>No animation runs here.</summary>
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>No sound device here.</summary>
        public void Play() { }
    }

    /// <summary>An orthographic camera showing 100 screen pixels per world unit, the screen's origin at its position.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + position.x / 100f, p.y + position.y / 100f, p.z + position.z);
        }
    }
}
