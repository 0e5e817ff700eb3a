/*
 * Raises this object by yOffsetOnPress while a button reports it pressed, and lowers it back to
 * its starting position when released. It plays a sound once per press.
 */
using UnityEngine;

public class openCloseDoor : MonoBehaviour
{
    private bool isButtonPressed = false;
    private Vector3 originalPosition;
    public float yOffsetOnPress = 2.0f; // 누를 때 이동할 y축 거리
    public float lerpSpeed = 2.0f; // 이동 서도

    private AudioSource upTileAudioSource;
    public AudioClip upTileSound;
    private bool hasPlayedSound = false;

    private void Start()
    {
        originalPosition = transform.position; // 초기 위치 저장
        upTileAudioSource = gameObject.AddComponent<AudioSource>();

    }

    private void Update()
    {
        if (isButtonPressed)
        {
            // The target is relative to the position saved in Start. With lerpSpeed 2 and 0.02 s
            // frames, t is 0.04, so the first step covers 0.08 of a 2-unit rise.
            Vector3 targetPosition = originalPosition + new Vector3(0, yOffsetOnPress, 0);
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);

            // 눌렸을 때 한 번만 소리 재생
            if (!hasPlayedSound)
            {
                upTileAudioSource.PlayOneShot(upTileSound);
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
