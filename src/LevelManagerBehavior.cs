using UnityEngine;

/// <summary>
/// Holds the prefabs that the level builders instantiate; instance is set in Awake.
/// </summary>
public class LevelManagerBehavior : MonoBehaviour {

    public static LevelManagerBehavior instance;

    public Transform eggPrefab;
    public Transform eggEmitterPrefab;
    public Transform targetPrefab;
    public Transform mossPrefab;
    public Transform windPrefab;
    public Transform woodPrefab;
    public Transform bonusPrefab;

    void Awake()
    {
        instance = this;
    }
}
