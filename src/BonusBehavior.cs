/*
 * Runs the bonus pickup. A repeating timer gives the pickup a random enabled type, shows or hides
 * it, and moves it. FireBonus then activates the matching Bonus object. Start registers the
 * singleton, builds one Bonus per type and subscribes to each one's start and end events. It
 * relays them to listeners through the Bonus event, and plays or stops a particle effect tinted
 * with the bonus colour. SetEnabled must have run before the timer first fires, because
 * GetRandomBonus reads enabledIndices.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Carries whether a bonus started or ended, and which type it was.
/// </summary>
public class BonusEventArgs: EventArgs {
	public BonusEventArgs (bool started, BonusType type) {
		Started = started;
		Type = type;
	}
	public bool Started { get; private set; }
	public BonusType Type { get; private set; }
}

public class BonusBehavior : MonoBehaviour {
	public static BonusBehavior Instance;

	public BonusType Type = BonusType.None;
    public PhysicsMaterial2D web;
    public PhysicsMaterial2D bouncyWeb;
    public PhysicsMaterial2D stickyWeb;
    public bool visible = false;
    public Sprite[] bonusSprites;

    private int[] enabledIndices;

    public float rotationSpeed = 90;
    private ParticleSystem thisParticleSystem;

	private Dictionary<BonusType, Bonus> bonuses;
	public event EventHandler<BonusEventArgs> Bonus;
	public static float platformEventDuration = 10;
	public static float showBonusDuration = 5;

	void Start () {
		Instance = this;
		var renderer = gameObject.GetComponent<SpriteRenderer> ();
        renderer.enabled = false;

		// BonusType.None has no entry. The timer path only makes the pickup visible for a type
		// other than None.
		bonuses = new Dictionary<BonusType, Bonus> () {
            { BonusType.Bouncy, new BouncyBonus(web, bouncyWeb) },
            { BonusType.Sticky, new StickyBonus(web, stickyWeb) },
            { BonusType.Freeze, new Freeze() },
            { BonusType.MoonGravity, new MoonBonus() },
            { BonusType.SuperGravity, new SuperGravity() },
            { BonusType.ReverseGravity, new ReverseGravity() },
            { BonusType.ReduceTraps, new ReduceTrapsBonus() }
        };
		foreach (var bonus in bonuses.Values) {
			bonus.BonusStarted += HandleBonusStarted;
			bonus.BonusEnded += HandleBonusEnded;
		}

        thisParticleSystem = gameObject.GetComponent<ParticleSystem>();

        if (TimerBehavior.Instance != null)
        {
            // Each time this event fires, a new type is drawn and visibility flips, so successive
            // firings alternate between showing the pickup at a new random spot and hiding it.
            TimerBehavior.Instance.AddEvent("ShowBonus", "ShowBonus", showBonusDuration, () =>
            {
                GetRandomBonus();
                if (Type == BonusType.None)
                {
                    ShowHideBonus(false);
                }
                else
                {
                    visible = !visible;
                    ShowHideBonus(visible);
                    // place bonus in new location
                    gameObject.transform.localPosition = new Vector3(UnityEngine.Random.Range(-15f, 15f),
                    UnityEngine.Random.Range(-20f, 20f), -2);
                    // The sprite is indexed by the enum's integer value, so bonusSprites must be
                    // ordered to match BonusType.
                    renderer.sprite = bonusSprites[(int)Type];
                }
            }, true);
        }
	}

	/// <summary>
	/// The type is the ended bonus's own, so a new random type drawn while the bonus ran does not
	/// reach listeners.
	/// </summary>
	void HandleBonusEnded (object sender, EventArgs e) {
		if (Bonus != null) {
			Bonus(this, new BonusEventArgs(false, ((AssemblyCSharp.Bonus)sender).Type));
		}
        thisParticleSystem.Stop();
	}

	/// <summary>
	/// Reports the current Type field, which is the type that was on show when FireBonus ran, and
	/// tints the particles with that bonus's colour.
	/// </summary>
	void HandleBonusStarted (object sender, System.EventArgs e) {
		if (Bonus != null) {
			Bonus (this, new BonusEventArgs (true, Type));
		}
		thisParticleSystem.startColor = Color;
		thisParticleSystem.Play ();
	}

    /// <summary>
    /// Looks up the current Type in bonuses. The dictionary indexer throws for a type with no
    /// entry, such as None.
    /// </summary>
    Color Color { get { return bonuses[Type].Color; } }

    void Update()
    {

        if (visible)
        {
            transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
        }
    }

    public void SetEnabled(BonusType[] enabledTypes)
    {
        enabledIndices = enabledTypes.Select((BonusType t) => { return (int)t; }).ToArray();
       
    }

    public void GetRandomBonus()
    {
        // The integer overload of Random.Range excludes the upper bound, so each enabled type is
        // equally likely to be drawn.
        Type = (BonusType)enabledIndices[UnityEngine.Random.Range(0, enabledIndices.Length)];
    }

    private void ShowHideBonus(bool show)
    {
        SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
        renderer.enabled = show;
        visible = show;
    }

    /// <summary>
    /// Hiding the pickup before activating it means one shown pickup can fire its bonus only once.
    /// </summary>
    public void FireBonus()
    {
        if (!visible) return;
        // hide yoself
        ShowHideBonus(false);

        // turn you on
        bonuses[Type].ActivateBonus();
        SoundController.Instance.PlaySound(SoundController.SoundType.Bonus);
    }
}
