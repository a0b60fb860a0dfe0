using UnityEngine;

/// <summary>
/// The spider of the play field: it follows the web as it is spun, goes back home when a stroke
/// ends, and is tinted while the super power lasts. Instance is set in Awake.
/// </summary>
public class SpiderBehavior : MonoBehaviour {

    public static SpiderBehavior Instance;

    // Local, so the home spot holds when the level is moved under GameControl after Awake.
    Vector3 home;
    SpriteRenderer spriteRenderer;

    void Awake()
    {
        Instance = this;
        home = transform.localPosition;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void Webbing(Vector3 point)
    {
        transform.position = point;
    }

    public void Appear()
    {
        transform.localPosition = home;
    }

    public void ActivateSuperPower(bool active)
    {
        spriteRenderer.color = active ? Color.red : Color.white;
    }
}
