// Stand-in for Unity's built-in components and assets: Camera, Physics raycasts against box colliders,
// Renderer/Material/Texture, audio, Animation, ParticleSystem and RenderSettings. Nothing is drawn or
// heard: each keeps the state the game sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>
        /// Looks for an enabled, live camera on an object named "Main Camera" and otherwise returns
        /// the first enabled camera it meets in this stub, unlike Unity, which picks a camera by
        /// the MainCamera tag and returns null when no enabled camera carries that tag.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera found = null;
                foreach (GameObject go in Engine.objects.ToArray())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c == null || !c.enabled || !go.live) continue;
                    if (go.name == "Main Camera") return c;
                    if (found == null) found = c;
                }
                return found;
            }
        }
        public static Camera mainCamera { get { return main; } }

        public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
        public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
        public float GetScreenWidth() { return pixelWidth; }
        public float GetScreenHeight() { return pixelHeight; }
        float aspect { get { return (float)pixelWidth / pixelHeight; } }
        float halfHeight(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360); }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = halfHeight(l.z);
            return new Vector3(rect.x * Screen.width + (l.x / (h * aspect) * 0.5f + 0.5f) * pixelWidth,
                               rect.y * Screen.height + (l.y / h * 0.5f + 0.5f) * pixelHeight, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float h = halfHeight(s.z);
            Vector3 l = new Vector3(((s.x - rect.x * Screen.width) / pixelWidth - 0.5f) * 2 * h * aspect,
                                    ((s.y - rect.y * Screen.height) / pixelHeight - 0.5f) * 2 * h, s.z);
            return transform.position + transform.rotation * l;
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool hit(Ray ray, out float distance)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] c = { center.x, center.y, center.z }, s = { size.x, size.y, size.z }, os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
            for (int i = 0; i < 3; i++)
            {
                float min = c[i] - s[i] / 2, max = c[i] + s[i] / 2;
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < min || os[i] > max) { distance = 0; return false; }
                    continue;
                }
                float t1 = (min - os[i]) / ds[i], t2 = (max - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = Math.Max(near, 0);
            return near <= far && far >= 0;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Only enabled BoxColliders on live objects in the layer mask are tested here, and the
        /// nearest hit within distance wins, unlike Unity, where a raycast also hits sphere,
        /// capsule, mesh and other collider types.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (!go.live || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.components)
                {
                    BoxCollider box = c as BoxCollider;
                    float d;
                    if (box != null && box.enabled && box.hit(ray, out d) && d <= distance && d < hitInfo.distance)
                        hitInfo = new RaycastHit { collider = box, distance = d, point = ray.GetPoint(d) };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material instance;
        public Material sharedMaterial = new Material();
        public Material material
        {
            get { if (instance == null) instance = new Material(sharedMaterial); return instance; }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Vector2 mainTextureOffset;
        public Color color = Color.white;

        public Material() { name = "Default-Material"; }
        public Material(Material source)
        {
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            mainTextureOffset = source.mainTextureOffset;
            color = source.color;
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string property, Texture texture) { textures[property] = texture; }
        public Texture GetTexture(string property)
        {
            Texture t;
            return textures.TryGetValue(property, out t) ? t : null;
        }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playAt = float.PositiveInfinity;
        /// <summary>
        /// Once Play or PlayDelayed has been called and the delay has passed, this stays true for
        /// as long as a clip is set, unlike Unity, where a clip that does not loop stops playing
        /// when it reaches its end.
        /// </summary>
        public bool isPlaying { get { return clip != null && Time.time >= playAt; } }
        public void Play() { playAt = Time.time; }
        public void PlayDelayed(float delay) { playAt = Time.time + delay; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Behaviour
    {
        public List<string> clips = new List<string>();
        public string playing { get; private set; }
        public bool Play(string clip)
        {
            if (!clips.Contains(clip)) return false;
            playing = clip;
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
    }
}
