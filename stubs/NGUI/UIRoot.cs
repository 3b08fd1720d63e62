// Stand-in for NGUI 2.x's UIRoot (NGUI is not available here): src/ only names the type.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
