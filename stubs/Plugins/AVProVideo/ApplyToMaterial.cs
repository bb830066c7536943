// Stands in for AVPro Video's ApplyToMaterial (RenderHeads.Media.AVProVideo), which puts the video
// picture on a material. Videos have no picture here, so it only holds its material.
using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	public class ApplyToMaterial : MonoBehaviour
	{
		public Material _material;
	}
}
