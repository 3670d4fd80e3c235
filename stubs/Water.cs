// Stand-in for the engine's water renderer (not a renderer): each part records the tile and the camera
// it was last handed.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public abstract class WaterPart : MonoBehaviour
	{
		public Transform tile { get; private set; }
		public Camera tileCamera { get; private set; }
		public void WaterTileBeingRendered(Transform tr, Camera currentCam) { tile = tr; tileCamera = currentCam; }
	}

	public class PlanarReflection : WaterPart { }

	public class WaterBase : WaterPart { }
}
