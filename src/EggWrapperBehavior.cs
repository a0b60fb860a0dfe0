/*
 * Breaks a wrapped egg when it strikes an obstacle with a relative speed above the obstacle's
 * BreakSpeed. On breaking, it counts a missed egg, notifies LevelManager, spawns shell particles
 * at the egg's spot and destroys the wrapper. The contacts map debounces hits: leaving an obstacle
 * schedules removal of its entry after 0.5 s, and touching it again within that window cancels the
 * removal. So only a first contact, or one made after a full half second away, is tested.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System.Collections.Generic;

public class EggWrapperBehavior : MonoBehaviour {

	public Transform eggShellEmitterPrefab;
	private Transform egg;
    private Dictionary<int, Coroutine> contacts = new Dictionary<int, Coroutine>();
    private object lockObject = new object();

	void Start () {
		egg = transform.FindChild ("Egg");
	}
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        var id = collision.gameObject.GetInstanceID();
        if (!contacts.ContainsKey(id))
        {
            // we're only concerned about the obstacles
            if (collision.gameObject.tag == "Obstacle")
            {
                var obstacle = collision.gameObject.GetComponent<MossBehavior>();
                var speedThreshold = obstacle.BreakSpeed;
                contacts.Add(id, null);

                Debug.Log("Relative speed: " + collision.relativeVelocity);
                Debug.Log("Relative magnitute: " + collision.relativeVelocity.magnitude);

                // Uses the relative velocity reported for this collision rather than a stored
                // speed. For example, with BreakSpeed 8, a relative magnitude of 9.2 breaks the
                // egg.
                if (collision.relativeVelocity.magnitude > speedThreshold)
                {
                    GameControl.Instance.CurrentLevelMetadata.MissedEggs++;
                    LevelManager.OnEggMissed();
                    Transform spawnedParticle = Instantiate(eggShellEmitterPrefab);
                    spawnedParticle.parent = transform.parent;
                    // The particles go into the wrapper's parent, at the wrapper's local position,
                    // so they appear where the egg was.
                    spawnedParticle.localPosition = transform.localPosition;
                    Destroy(gameObject);
                }
            }
        }
        else if (contacts[id] != null)
        {
            lock (lockObject)
            {
                StopCoroutine(contacts[id]);
                contacts[id] = null;
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        var id = collision.gameObject.GetInstanceID();
        if (collision.gameObject.tag == "Obstacle")
        {
            lock (lockObject)
            {
                // Each exit from an obstacle replaces the pending removal for that obstacle.
                contacts[id] = StartCoroutine(WaitForCollisionEnd(id));
            }
        }
    }

    IEnumerator WaitForCollisionEnd(int id)
    {
        yield return new WaitForSeconds(0.5f);
        lock (lockObject)
        {
            contacts.Remove(id);
        }

    }
}
