using UnityEngine;

// A part-time job entry.
public class PartTimeJobObjMN : MonoBehaviour
{
}
