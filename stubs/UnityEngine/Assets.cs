// Stand-in for UnityEngine's asset types (Sprite, Texture, TextAsset, AudioClip, PhysicMaterial) and TooltipAttribute.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class PhysicMaterial : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
