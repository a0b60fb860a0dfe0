using UnityEngine;
using System.Collections;

/// <summary>
/// A wind area: its AreaEffector2D pushes the eggs and its "ParticleEmitter" child shows it.
/// </summary>
public class WindBehavior : MonoBehaviour {

    /// <summary>
    /// The wind waits duration seconds of scaled time, then turns on, and goes on turning off and
    /// on every duration seconds for as long as it lives.
    /// </summary>
    public void AddWindAlternation(float duration)
    {
        StartCoroutine(Alternate(duration));
    }

    IEnumerator Alternate(float duration)
    {
        var effector = GetComponent<AreaEffector2D>();
        var particles = transform.FindChild("ParticleEmitter").GetComponent<ParticleSystem>();
        effector.enabled = false;
        particles.Stop();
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
