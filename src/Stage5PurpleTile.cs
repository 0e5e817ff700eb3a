/*
 * Eases the tile right by xOffsetOnPress while the pressed flag is set, and back to its start
 * position otherwise, every frame. The flag is set from outside through SetButtonState, which
 * plays the clip only when the state changes.
 */
using UnityEngine;

public class Stage5PurpleTile : MonoBehaviour
{
    public float xOffsetOnPress = 2.2f;
    public float lerpSpeed = 2f;

    private bool isButtonPressed = false;
    private Vector3 originalPosition;

    private AudioSource purpleTileAudioSource;
    public AudioClip purpleTileSound;

    void Start()
    {
        originalPosition = transform.position;
        purpleTileAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        // Example: starting at x=0 with the default 2.2, the pressed target is x=2.2.
        Vector3 targetPosition = isButtonPressed ? originalPosition + new Vector3(xOffsetOnPress, 0, 0) : originalPosition;

        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);
    }

    public void SetButtonState(bool isPressed)
    {
        if (isPressed != isButtonPressed)
        {
            isButtonPressed = isPressed;
            purpleTileAudioSource.PlayOneShot(purpleTileSound);
        }
    }
}
