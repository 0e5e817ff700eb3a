/*
 * Eases the tile left by xOffsetOnPress while the pressed flag is set, and back to its start
 * position otherwise, every frame. The flag is set from outside through SetButtonState, which
 * plays the clip only when the state changes.
 */
using UnityEngine;

public class Stage5YellowTile : MonoBehaviour
{
    public float xOffsetOnPress = 2f;
    public float lerpSpeed = 5f;

    private bool isButtonPressed = false;
    private Vector3 originalPosition;

    private AudioSource yellowTileAudioSource;
    public AudioClip yellowTileSound;

    void Start()
    {
        originalPosition = transform.position;
        yellowTileAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        Vector3 targetPosition = isButtonPressed ? originalPosition - new Vector3(xOffsetOnPress, 0, 0) : originalPosition;

        // Lerp by deltaTime*lerpSpeed moves a share of the remaining gap each frame. At 60 fps
        // with speed 5 that is about 8%, so the tile slows as it arrives.
        transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);
    }

    public void SetButtonState(bool isPressed)
    {
        if (isPressed != isButtonPressed)
        {
            isButtonPressed = isPressed;
            yellowTileAudioSource.PlayOneShot(yellowTileSound);
        }
    }
}
