using UnityEngine;

/// <summary>
/// An obstacle that breaks eggs hitting it faster than BreakSpeed (read by EggBehavior and
/// EggWrapperBehavior).
/// </summary>
public class MossBehavior : MonoBehaviour {

    // An egg falling freely from the top (y 27) passes 15 units/s near y 16 and about 23 at the
    // middle, so it breaks on moss in the lower two thirds; an egg slowed by a web does not.
    public float BreakSpeed = 15f;
}
