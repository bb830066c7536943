// Part of the Unity engine stand-in: what the mouse is over, for the OnMouse messages.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class MousePick
    {
        // The topmost GUI element under the point (seen by a camera with a GUILayer, or by the whole
        // screen when no camera has one), else the nearest collider hit from the cameras, highest depth first.
        internal static GameObject Pick(Vector3 screenPos)
        {
            List<Camera> cameras = Camera.allCameras;
            List<Camera> guiCameras = new List<Camera>();
            foreach (Camera c in cameras)
            {
                GUILayer l = c.GetComponent<GUILayer>();
                if (l != null && l.enabled)
                    guiCameras.Add(c);
            }
            GUIElement top = null;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go == null || !go.activeInHierarchy)
                    continue;
                foreach (GUIElement e in new GUIElement[] { go.GetComponent<GUITexture>(), go.GetComponent<GUIText>() })
                {
                    if (e == null || !e.enabled || (top != null && top.transform.position.z >= e.transform.position.z))
                        continue;
                    bool hit = false;
                    if (guiCameras.Count == 0)
                        hit = e.HitTest(screenPos, null);
                    foreach (Camera c in guiCameras)
                        hit |= (c.cullingMask & (1 << go.layer)) != 0 && e.HitTest(screenPos, c);
                    if (hit)
                        top = e;
                }
            }
            if (top != null)
                return top.gameObject;
            cameras.Sort((a, b) => b.depth.CompareTo(a.depth));
            foreach (Camera c in cameras)
            {
                if (!c.pixelRect.Contains(screenPos) || c.targetTexture != null)
                    continue;
                RaycastHit hit;
                if (Physics.Raycast(c.ScreenPointToRay(screenPos), out hit, c.farClipPlane, c.cullingMask))
                    return hit.collider.gameObject;
            }
            return null;
        }
    }
}
