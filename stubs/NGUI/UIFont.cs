// Stand-in for NGUI 2.x's UIFont (NGUI is not available here): src/ only names the type.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
