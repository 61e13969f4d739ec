// Stand-in for the Unity engine: the UI text type, which src/ only declares fields of.
namespace UnityEngine.UI
{
    public class Text : Component
    {
    }
}
