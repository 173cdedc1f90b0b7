using UnityEngine;

/// A gem lying in the cave, to be picked up.
public class GemPickUp : MonoBehaviour
{
}
