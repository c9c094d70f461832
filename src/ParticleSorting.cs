using UnityEngine;

public class ParticleSorting : MonoBehaviour {

    //Public Variables
    public string LayerName = "Foreground";
    public bool IgnoreTimeScale;

    //Private Variables
    double lastTime;
    ParticleSystem particle;


    void Start() {
        // The sorting layer lets particles draw in front of NGUI sprites that use the same
        // renderer order.
        particleSystem.renderer.sortingLayerName = LayerName;
        lastTime = Time.realtimeSinceStartup;
    }
    void Awake() {
        particle = GetComponent<ParticleSystem>();
    }
    /// <summary>
    /// Every frame update, reset the times and simulate them.
    /// </summary>
    void Update() {

        //Simulate the particle manually if IgnoreTimeScale is enabled.
        if (IgnoreTimeScale) {
            // With IgnoreTimeScale the particle is advanced by real elapsed time, so it keeps
            // animating while Time.timeScale is 0.
            float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
            particle.Simulate(deltaTime, true, false);
            lastTime = Time.realtimeSinceStartup;
        }
    }
}
