// Stand-in for Unity (not the engine): physics queries without simulation, and the drawing,
// sound and animation components, which hold their values and do nothing more.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float drag;

        /// <summary>A body of mass 1 takes the force over one physics step.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>
        /// Only BoxCollider2D overrides these, so OverlapCircle and Linecast never find any other
        /// collider here, whereas Unity tests every 2D collider shape.
        /// </summary>
        internal virtual bool Overlaps(Vector2 point, float radius) => false;
        internal virtual bool Crosses(Vector2 start, Vector2 end) => false;
    }

    /// <summary>An axis-aligned box around the transform's position, scaled by its lossy scale.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector2 center = (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
            Vector2 half = new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
            min = center - half;
            max = center + half;
        }

        internal override bool Overlaps(Vector2 point, float radius)
        {
            Bounds(out Vector2 min, out Vector2 max);
            float dx = Math.Max(min.x - point.x, Math.Max(0, point.x - max.x));
            float dy = Math.Max(min.y - point.y, Math.Max(0, point.y - max.y));
            return dx * dx + dy * dy <= radius * radius;
        }

        internal override bool Crosses(Vector2 start, Vector2 end)
        {
            Bounds(out Vector2 min, out Vector2 max);
            float t0 = 0, t1 = 1;
            float[] p = { start.x - end.x, end.x - start.x, start.y - end.y, end.y - start.y };
            float[] q = { start.x - min.x, max.x - start.x, start.y - min.y, max.y - start.y };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0) return false;
                    continue;
                }
                float t = q[i] / p[i];
                if (p[i] < 0) t0 = Math.Max(t0, t);
                else t1 = Math.Min(t1, t);
                if (t0 > t1) return false;
            }
            return true;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public int value;

        /// <summary>Unity's built-in layers keep their numbers; every other name gets the next free one, for good.</summary>
        public static int NameToLayer(string layerName)
        {
            // In Unity a name that is not a defined layer gives -1 instead.
            int index = names.IndexOf(layerName);
            if (index < 0)
            {
                names.Add(layerName);
                index = names.Count - 1;
            }
            return index;
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        static IEnumerable<Collider2D> Colliders(int layerMask) =>
            Host.objects.Where(go => go.inScene && go.activeInHierarchy && (layerMask & 1 << go.layer) != 0)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed);

        /// <summary>
        /// The hit is the first collider in object order that the segment crosses, not the one
        /// nearest start as in Unity, and it carries only the collider, with no point, normal or
        /// distance.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = -1) =>
            new RaycastHit2D { collider = Colliders(layerMask).FirstOrDefault(c => c.Crosses(start, end)) };

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1) =>
            Colliders(layerMask).FirstOrDefault(c => c.Overlaps(point, radius));
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Color color = Color.white;

        public Material() { }

        public Material(Material source)
        {
            color = source.color;
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        [NonSerialized] Material own;

        /// <summary>This renderer's own copy of its material, made on first use.</summary>
        public Material material
        {
            get => own ??= sharedMaterial == null ? new Material() : new Material(sharedMaterial);
            set => own = value;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, int> integers;

        public void SetInteger(string name, int value) => (integers ??= new Dictionary<string, int>())[name] = value;
        public int GetInteger(string name) => integers != null && integers.TryGetValue(name, out int v) ? v : 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float volumeValue = 1f;

        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }

        /// <summary>
        /// No sound is made, and isPlaying stays true until Stop, while in Unity it turns false
        /// once a non-looping clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
    }

    public class CanvasGroup : Component
    {
        float alphaValue = 1f;

        public float alpha { get => alphaValue; set => alphaValue = Mathf.Clamp01(value); }
    }

    public static class Resources
    {
        /// <summary>The folder that stands for the project's Resources folders.</summary>
        public static string folder = "Resources";

        /// <summary>A blank sprite for each file of Resources/path, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(folder, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}
