// Stand-in for NGUI 2.x's UIButtonSound (NGUI is not available here): src/ only turns it on and off.
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
}
