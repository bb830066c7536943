// Part of the Unity engine stand-in: namespaces the scripts import but use nothing from (a namespace exists only with a type in it, so each holds an internal one).
namespace UnityEngine.SceneManagement
{
    internal static class Namespace
    {
    }
}
