// Stand-in for the car physics kit: the three fields of its controller and cameras that the game's
// scripts set. The kit's own driving and camera work is not part of this project.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float speed;
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCC_CameraOrbit1 : MonoBehaviour
{
	public float distance;
}
