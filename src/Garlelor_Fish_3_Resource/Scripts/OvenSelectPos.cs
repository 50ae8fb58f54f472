using UnityEngine;

// The tap target that selects oven currentPosition.
public class OvenSelectPos : MonoBehaviour
{
	public int currentPosition;
}
