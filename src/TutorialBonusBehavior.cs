using UnityEngine;
using System;
using AssemblyCSharp;

/// <summary>
/// Tutorial pickup backed by a BouncyBonus. It spins constantly and plays particles in the bonus
/// colour while the bonus is active.
/// </summary>
public class TutorialBonusBehavior : MonoBehaviour 
{
	public BonusType Type = BonusType.Bouncy; //Should be manually set. For some reason, this will otherwise get reset to None

	public PhysicsMaterial2D web;
	public PhysicsMaterial2D bouncyWeb;
	public float rotationSpeed = 90f;

	private Bonus bonus;
	private ParticleSystem thisParticleSystem;

	// Use this for initialization
	void Start () 
	{

		thisParticleSystem = gameObject.GetComponent<ParticleSystem>();
		// The bonus exists only after Start, so calling FireBonus or StopBonus before Start hits a
		// null field.
		bonus = new BouncyBonus(web, bouncyWeb);
		bonus.BonusStarted += HandleBonusStarted;

		bonus.BonusEnded += HandleBonusEnded;
	}

	void HandleBonusEnded (object sender, EventArgs e)
	{
		thisParticleSystem.Stop();
	}

	void HandleBonusStarted (object sender, EventArgs e)
	{
		thisParticleSystem.startColor = Color;
		thisParticleSystem.Play();
	}

	Color Color
	{
		get
		{
			return bonus.Color;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.up, rotationSpeed*Time.deltaTime);

	}


	public void StopBonus()
	{
		bonus.DeactivateBonus();
	}


	public void FireBonus () 
	{
		bonus.ActivateBonus();
		LevelManager.OnBonusTriggered();
		// The pickup hides its sprite and collider once fired, so it cannot be collected again until
		// BonusStep shows it; the object stays active so its particles show while the bonus runs.
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<Collider2D>().enabled = false;
		SoundController.Instance.PlaySound(SoundController.SoundType.Bonus);
	}
}
