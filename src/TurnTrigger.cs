/*
 * Requires a Rigidbody and BoxCollider and holds a platform and hasTurned flag.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]
public class TurnTrigger : MonoBehaviour
{
    PlatformObject platform;
    bool hasTurned = false;
}
