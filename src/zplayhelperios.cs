/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using Utils;

public class zplayhelperios : MonoBehaviour
{  
}
