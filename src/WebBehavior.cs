using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A piece of web: an egg hitting it raises LevelManager.OnWebHit.
/// </summary>
public class WebBehavior : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag != "Egg") return;

        LevelManager.OnWebHit();
        SoundController.Instance.PlaySound(SoundController.SoundType.EggHittingWeb);
    }

    /// <summary>
    /// Spans the web from the egg to the point (the box is 0.5 x 0.5, hence 0.5 and 2).
    /// </summary>
    public void Reset(Transform egg, Vector3 point)
    {
        Common.SetPositionAndSize(transform, egg.position, point, 0.5f, 2f);
    }
}
