/*
 * Gives the cloud's Rigidbody2D a constant rightward velocity, picked once between speed and 1.5
 * times speed.
 */
using UnityEngine;

public class CloudBehavior : MonoBehaviour {
    public float speed = 1;
    public float boundary = 20;
    
	void Start () {
        // set the speed
        Rigidbody2D rigidBody = gameObject.GetComponent<Rigidbody2D>();
        rigidBody.velocity = new Vector2(UnityEngine.Random.Range(speed, 1.5f * speed), 0.0f);
	}
}
