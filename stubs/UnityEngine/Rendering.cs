// Part of the Unity engine stand-in: render queue numbers.
namespace UnityEngine.Rendering
{
    public enum RenderQueue
    {
        Transparent = 3000
    }
}
