/*
 * Empty behaviour; attaching it adds no logic to an object.
 */
using UnityEngine;

public class ImpactIA : MonoBehaviour 
{
}
