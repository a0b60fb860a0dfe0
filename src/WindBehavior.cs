using UnityEngine;
using System.Collections;

/// <summary>
/// A wind area: its AreaEffector2D pushes the eggs and its "ParticleEmitter" child shows it.
/// </summary>
public class WindBehavior : MonoBehaviour {

    /// <summary>
    /// Turns the wind off and on every duration seconds of scaled time, for as long as it lives.
    /// </summary>
    public void AddWindAlternation(float duration)
    {
        StartCoroutine(Alternate(duration));
    }

    IEnumerator Alternate(float duration)
    {
        var effector = GetComponent<AreaEffector2D>();
        var particles = transform.FindChild("ParticleEmitter").GetComponent<ParticleSystem>();
        while (true)
        {
            yield return new WaitForSeconds(duration);
            effector.enabled = !effector.enabled;
            if (effector.enabled)
                particles.Play();
            else
                particles.Stop();
        }
    }
}
