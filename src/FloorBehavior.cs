/*
 * Destroys anything entering its trigger and records it as a missed egg, notifying LevelManager
 * and playing the falling sound.
 */
using UnityEngine;
using AssemblyCSharp;

public class FloorBehavior : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == null)
        {
            return;
        }
        Destroy(other.gameObject);
        GameControl.Instance.CurrentLevelMetadata.MissedEggs++;
        LevelManager.OnEggMissed();
        SoundController.Instance.PlaySound(SoundController.SoundType.EggFalling);
    }
}
