/*
 * Eases the tile left by xOffsetOnPress while pressed and back when released, every frame. The
 * sound is played from Update on the first pressed frame and rearmed on release. Because of this,
 * SetButtonState can be called again and again while held, as when a second player steps on,
 * without extra sounds.
 */
using UnityEngine;

public class stage5RedTile : MonoBehaviour
{
    public float xOffsetOnPress = 2f;
    public float lerpSpeed = 2f;

    private bool isButtonPressed = false;
    private Vector3 originalPosition;

    private AudioSource stage5RedTileAudioSource;
    public AudioClip stage5RedTileSound;

    private bool hasPlayedSound = false;

    void Start()
    {
        originalPosition = transform.position;
        stage5RedTileAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        if(isButtonPressed) {
            Vector3 targetPosition = originalPosition - new Vector3(xOffsetOnPress, 0, 0);
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);

        // hasPlayedSound is cleared only in the release branch. A new press during the return trip
        // therefore plays the clip again, once.
        if (!hasPlayedSound)
        {
            stage5RedTileAudioSource.PlayOneShot(stage5RedTileSound);
            hasPlayedSound = true;
        }
        }
        else {
            transform.position = Vector3.Lerp(transform.position, originalPosition, Time.deltaTime * lerpSpeed);
            hasPlayedSound = false;
        }
    }

    public void SetButtonState(bool isPressed)
    {
        isButtonPressed = isPressed;
    }
}
