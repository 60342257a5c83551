// Stand-ins for the asset-store packages the scripts call: Control Freak 2's touch input, Invector's third-person
// controller and camera, the bl_MiniMap minimap and the fly-mode scripts. Called members only.
using UnityEngine;

namespace ControlFreak2
{
	// The touch controls' keys and axes, read from Unity's input.
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
		public static float GetAxis(string axisName) => Input.GetAxis(axisName);
	}
}

namespace Invector.CharacterController
{
	public class vThirdPersonController : MonoBehaviour { }
}

public class v3rdPersonCamera : MonoBehaviour
{
	public float rightOffset;

	public void RotateCamera(float x, float y) => transform.Rotate(new Vector3(y, x, 0f));
}

public class bl_MiniMap : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
	// The item's icon leaves the minimap.
	public void HideItem() => enabled = false;
}

public class FlyBehaviour : MonoBehaviour
{
	public bool fly;
	public static bool isFlyButton;

	void Update()
	{
		if (!isFlyButton) return;
		fly = true;
		isFlyButton = false;
	}
}

public class ThirdPersonOrbitCam : MonoBehaviour { }
