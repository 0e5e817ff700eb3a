/*
 * Slides this object sideways by xOffsetOnPress while a button reports it pressed, and slides it
 * back when released. It plays a sound once per press.
 */
using UnityEngine;

public class leftRightTile : MonoBehaviour
{
    private bool isButtonPressed = false;
    private Vector3 originalPosition;
    public float xOffsetOnPress = 2.0f; // 누를 때 이동할 x축 거리
    public float lerpSpeed = 5.0f; // 이동 서도

    private AudioSource rightTileAudioSource;
    public AudioClip rightTileSound;
    private bool hasPlayedSound = false;

    private void Start()
    {
        originalPosition = transform.position; // 초기 위치 저장
        rightTileAudioSource = gameObject.AddComponent<AudioSource>();
    }

    private void Update()
    {
        if (isButtonPressed)
        {
            Vector3 targetPosition = originalPosition + new Vector3(xOffsetOnPress, 0, 0);
            // With t = deltaTime × lerpSpeed, each frame covers a fixed share of the remaining
            // gap. At speed 5 and 0.02 s, t is 0.1, so a 2-unit offset first moves 0.2 and then
            // eases in.
            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * lerpSpeed);

            // 눌렸을 때 한 번만 소리 재생
            if (!hasPlayedSound)
            {
                rightTileAudioSource.PlayOneShot(rightTileSound);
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
