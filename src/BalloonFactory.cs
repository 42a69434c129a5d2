using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns at most SPAWN_CAP balloons for the object's lifetime; the quota is never decreased.
/// </summary>
public class BalloonFactory : MonoBehaviour {

    private const int SPAWN_CAP = 10;
    private const float FORCE_MULTIPLIER = 0.5f;

    public Object BalloonPrefab;
    public Transform spawnPosition;
    public AnimationClip pumpAnimation;

    private int spawnedQuota = 0;

    private Transform _transform;
    private AudioSource audioSource;

    public AnimationSoundSerialized sound;

    public Collider triggerCollider;
    public bool playSound = true;

    void Start() {
        _transform = transform;
        audioSource = audio;
    }

    public void spawnBalloon() {
        if (spawnedQuota < SPAWN_CAP) {
            spawnedQuota++;
            GameObject balloonObject = Instantiate(BalloonPrefab, spawnPosition.position, Quaternion.identity) as GameObject;
            balloonObject.transform.parent = _transform;
            // Balloons start tiny and grow through the pump animation.
            balloonObject.transform.localScale = Vector3.one * 0.003f;
            if (playSound) {
                playBalloonSound();
            }
            if (triggerCollider != null) {
                // The trigger stays off until the pump animation ends plus the 1.25 second delay,
                // so one touch cannot spawn several balloons.
                triggerCollider.enabled = false;
            }
            StartCoroutine(reenableCollider(pumpAnimation.length + 1.25f));
            StartCoroutine(playPumpAnimation(balloonObject, 1.25f));
            // Force is applied after pumping ends; with FORCE_MULTIPLIER 0.5 each horizontal axis
            // gets -0.25 to 0.25 and vertical -0.05 to 0.05.
            StartCoroutine(addBalloonForce(balloonObject, pumpAnimation.length + 1.25f));
        }
    }

    private void playBalloonSound() {
        if (sound == null) {
            return;
        }
        // Falls back to a positional sound when there is no AudioSource.
        if (audioSource != null) {
            CharacterSounds.playCustomSound(sound, audioSource);
        } else {
            CharacterSounds.playCustomSound(sound, _transform.position);
        }
    }

    public IEnumerator reenableCollider(float delay) {
        yield return new WaitForSeconds(delay);
        if (triggerCollider != null) {
            triggerCollider.enabled = true;
        }
    }

    public IEnumerator playPumpAnimation(GameObject balloon, float delay) {
        yield return new WaitForSeconds(delay);
        // The balloon may have been destroyed during the delay.
        if (balloon != null) {
            Animation _animation = balloon.AddComponent<Animation>();
            _animation.AddClip(pumpAnimation, "pump");
            _animation.clip = _animation.GetClip("pump");
            _animation.Play("pump");
        }
    }

    private IEnumerator addBalloonForce(GameObject balloonObject, float delay) {
        yield return new WaitForSeconds(delay);
        if (balloonObject != null) {
            Rigidbody _rigidbody = balloonObject.GetComponentInChildren<Rigidbody>();
            if (_rigidbody != null) {
                _rigidbody.AddForce((Random.Range(0f, 1f) - 0.5f) * FORCE_MULTIPLIER, (Random.Range(0f, 0.2f) - 0.1f) * FORCE_MULTIPLIER, (Random.Range(0f, 1f) - 0.5f) * FORCE_MULTIPLIER);
            }
        }
    }
}
