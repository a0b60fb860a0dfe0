/*
 * When a collider tagged Egg enters this trigger, it reports a hit and spawns a white particle
 * emitter centred on this object. It then plays the target sound and starts a coroutine that
 * destroys the emitter once its particles stop.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class TutorialTargetBehavior : MonoBehaviour 
{
	public Transform targetEmitterPrefab;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Egg")
		{
			LevelManager.OnEggHit();
			Transform emitter = Instantiate(targetEmitterPrefab);
			emitter.parent = transform;
			emitter.localPosition = Vector2.zero;
			emitter.localScale = Vector2.one;
			ParticleSystem ps = emitter.GetComponent<ParticleSystem>();
			ps.startColor = Color.white;
			StartCoroutine(DestroyEmitter(ps));
			SoundController.Instance.PlaySound(SoundController.SoundType.EggInTarget);
		}
	}

	IEnumerator DestroyEmitter(ParticleSystem ps)
	{
		// WaitUntil checks the condition once per frame, so the emitter lives until its system
		// stops playing.
		yield return new WaitUntil(() => ps.isPlaying == false);
		Destroy(ps.gameObject);
	}
}
