// Stand-in for the Unity engine: art, renderers and sound. Textures, sprites and clips are named placeholders.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
        public Vector2 mainTextureOffset;

        internal Material Copy() => (Material)MemberwiseClone();
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Component Copy(GameObject owner)
        {
            var r = (Renderer)base.Copy(owner);
            r.material = material.Copy();
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int plays;

        public void Play() => plays++;

        /// <summary>
        /// Ignores the clip and only counts plays; Unity plays the given clip once.
        /// </summary>
        public void PlayOneShot(AudioClip c) => plays++;
    }
}
