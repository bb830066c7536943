// Part of the Unity engine stand-in: ScriptableObject, a data asset (loaded by Resources from JSON).
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
