/*
 * When a collider tagged Egg enters this trigger, reports a missed egg and plays the falling
 * sound.
 */
using UnityEngine;
using AssemblyCSharp;

public class TutorialFloorBehavior : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Egg")
		{
			LevelManager.OnEggMissed();
			SoundController.Instance.PlaySound(SoundController.SoundType.EggFalling);
		}
	}
}
