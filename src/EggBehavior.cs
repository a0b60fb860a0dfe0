/*
 * Controls a falling egg. The egg appears only once it has a clear spot, and it breaks when it
 * hits an obstacle faster than that obstacle's BreakSpeed. Start hides the renderer and reports
 * the spawn. While the egg is hidden, FixedUpdate moves it to random spots at the top until no
 * visible egg lies within radius 1, then shows it. The contacts map holds an entry per obstacle
 * touched. Leaving an obstacle starts a 0.5 s coroutine that removes the entry, and touching it
 * again within that time cancels the removal. This way, brief separations are not counted as new
 * hits.
 */
using UnityEngine;
using System;
using System.Collections;
using AssemblyCSharp;
using System.Linq;
using System.Collections.Generic;

public class EggBehavior : MonoBehaviour {
	public Color color;
	public float startTime = 0.0F;
	private Renderer renderer;
    private int eggIndex;
    private object lockObject = new object();

    private Dictionary<int, Coroutine> contacts;

    public Sprite brokenEggSprite;
    public Transform eggShellEmitterPrefab;

    public float speedMagnitude;
    public Vector3 speed;
    private Rigidbody2D rigidBody;

    void Start ()
	{
        rigidBody = GetComponent<Rigidbody2D>();
        
        renderer = transform.GetComponent<Renderer>();
		renderer.material.color = color;
        renderer.enabled = false;
        startTime = Time.time;
        // The counter is static, so every egg gets the next number; nothing resets it.
        eggIndex = eggCounter;
        eggCounter++;
        contacts = new Dictionary<int, Coroutine>();


        LevelManager.OnEggSpawned();
	}

	private static int eggCounter = 0;

    void FixedUpdate()
    {
        // Keeps the velocity from the last physics step. OnCollisionEnter2D compares this value
        // with the obstacle's BreakSpeed.
        speed = rigidBody.velocity;
        speedMagnitude = speed.magnitude;

        if (renderer.enabled)
        {
            return;
        }

        bool hasOverlap = true;
        int triesCounter = 3;

        // At most three checks are made. If the third also finds an overlap, the egg is shown at
        // its last random spot without checking that spot.
        do
        {
            var overlapEggs = Physics2D.OverlapCircleAll(transform.position, 1)
                .Select(x => x.transform)
                .Where(y => y != transform && y.tag == "Egg" && y.GetComponent<Renderer>().enabled);
            if (overlapEggs.Any())
            {
                // found an overlap so change the position and try again
                Debug.Log("overlap");
                transform.localPosition = new Vector3(UnityEngine.Random.Range(-15f, 15f), 27f, 0);
            }
            else
            {
                hasOverlap = false;
            }
        } while (hasOverlap && --triesCounter > 0);

        renderer.enabled = true;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        var id = collision.gameObject.GetInstanceID();
        // Only the first contact with an obstacle is tested for breaking. A contact while removal
        // of the entry is pending cancels the removal instead.
        if (!contacts.ContainsKey(id)) 
        { 
            // we're only concerned about the obstacles
            if (collision.gameObject.tag == "Obstacle") {
                var obstacle = collision.gameObject.GetComponent<MossBehavior>();
                var speedThreshold = obstacle.BreakSpeed;
                Debug.Log("CollisionEnter " + id + " " + speedMagnitude);
                // The entry is added whether or not the egg breaks, so further hits on the same
                // obstacle are ignored until 0.5 s after leaving it.
                contacts.Add(id, null);
                if (speedMagnitude > speedThreshold)
                {
                    Debug.Log("Egg destroyed");
                    SoundController.Instance.PlaySound(SoundController.SoundType.EggCracked);
                    GameControl.Instance.CurrentLevelMetadata.MissedEggs++;
                    LevelManager.OnEggMissed();
                    Transform spawnedParticle = Instantiate(eggShellEmitterPrefab);
                    spawnedParticle.parent = transform.parent;
                    spawnedParticle.localPosition = transform.localPosition;
                    Destroy(gameObject);
                }
            }
        } else if (contacts[id] != null) {
            Debug.Log("Cancelling collisionEnd");
            lock (lockObject) {
                StopCoroutine(contacts[id]);
                contacts[id] = null;
            }
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        var id = collision.gameObject.GetInstanceID();
        if (collision.gameObject.tag == "Obstacle") {
            Debug.Log("Starting collisionEnd");
            lock (lockObject) {
                // Overwrites any existing entry with the new pending removal.
                contacts[id] = StartCoroutine(WaitForCollisionEnd(id));
            }
        }
    }

    /// <summary>
    /// Once this runs, the next contact with the same obstacle is treated as a new hit and tested
    /// again.
    /// </summary>
    IEnumerator WaitForCollisionEnd(int id) {
        Debug.Log("WaitForCollisionEnd: Wait for it...");
        yield return new WaitForSeconds(0.5f);
        Debug.Log("WaitForCollisionEnd: Done waiting");
        lock (lockObject) {
            contacts.Remove(id);    
        }
        
    }
}
