using UnityEngine;

// Marks a droppable cargo object.
public class Cargo : MonoBehaviour
{
}
