using UnityEngine;

public class StopParticles : MonoBehaviour {

    /// <summary>
    /// The stop time.
    /// </summary>
    private const float stopTime = 3f;

    /// <summary>
    /// The success effect.
    /// </summary>
    private ParticleSystem successEffect;

    void Awake() {
        this.successEffect = this.GetComponent<ParticleSystem>();
        // Stop ends emission but lets live particles finish, three seconds after Awake.
        this.Invoke("stopParticles", StopParticles.stopTime);
    }

    /// <summary>
    /// Stops the particles.
    /// </summary>
    private void stopParticles() {
        this.successEffect.Stop();
    }
}
