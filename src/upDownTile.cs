/*
 * Eases the tile up by yOffsetOnPress while pressed and back down when released, every frame. The
 * sound is played from Update on the first pressed frame and rearmed on release. Because of this,
 * SetButtonState can be called again and again while held, as when a second player steps on,
 * without extra sounds.
 */
using UnityEngine;

public class upDownTile : MonoBehaviour
{
    public float yOffsetOnPress = 2f;
    public float lerpSpeed = 5f;

    private bool isButtonPressed = false;
    private Vector3 originalPosition;

    private AudioSource upTileAudioSource;
    public AudioClip upTileSound; 

    private bool hasPlayedSound = false;  

    void Start()
    {
        originalPosition = transform.position;
        upTileAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        if (isButtonPressed)
        {
            Vector3 targetPosition = originalPosition + new Vector3(0, yOffsetOnPress, 0);
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);

        // hasPlayedSound is cleared only in the release branch. A new press while the tile is
        // still going down therefore plays the clip again, once.
        if (!hasPlayedSound)
        {
            upTileAudioSource.PlayOneShot(upTileSound);
            hasPlayedSound = true;
        }
        }
        else 
        {
            transform.position = Vector3.Lerp(transform.position, originalPosition, Time.deltaTime * lerpSpeed);
            hasPlayedSound = false; 
        }
    }

    public void SetButtonState(bool isPressed)
    {
        isButtonPressed = isPressed;
    }
}
