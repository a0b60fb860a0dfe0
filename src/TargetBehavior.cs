using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Catches the eggs of its own colour; a black target is a trap, and an egg in it is lost.
/// Eggs of another colour pass through.
/// </summary>
public class TargetBehavior : MonoBehaviour {

    public Color color;

    // Points for each egg caught.
    const int eggPoints = 100;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Egg") return;

        var metadata = GameControl.Instance.CurrentLevelMetadata;
        if (color == Color.black)
        {
            Destroy(other.gameObject);
            metadata.MissedEggs++;
            LevelManager.OnEggMissed();
        }
        else if (other.GetComponent<SpriteRenderer>().color == color)
        {
            Destroy(other.gameObject);
            // The score first, since the last catch ends the level with the score it has then.
            metadata.CurrentScore += eggPoints;
            metadata.CaughtEggs++;
            LevelManager.OnEggHit();
            SoundController.Instance.PlaySound(SoundController.SoundType.EggInTarget);
        }
    }
}
