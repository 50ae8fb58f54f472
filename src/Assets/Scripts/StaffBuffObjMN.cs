using UnityEngine;

// A buff entry.
public class StaffBuffObjMN : MonoBehaviour
{
}
