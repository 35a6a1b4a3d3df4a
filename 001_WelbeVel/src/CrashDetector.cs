using UnityEngine;

// Only a field of ModeTransition; nothing calls it.
public class CrashDetector : MonoBehaviour
{
}
