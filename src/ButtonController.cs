/*
 * Toggles day and night each time a sunny- or moony-tagged collider enters this trigger. It tells
 * the StageManager, shows or hides the day background, animates the button and plays a sound. The
 * day flag starts true and is pushed to DayBackgroundController in Start, which relies on that
 * singleton's Awake having already set Instance.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    private Animator buttonAnimator;
    private AudioSource buttonAudioSource;
    public AudioClip dayNightChangeSound;
    private bool isDay = true; //최초 출력은 day 

    private StageManager stageManager;


    private void Start()
    {
        buttonAnimator = GetComponent<Animator>();

        // 최초 상태 반영
        DayBackgroundController.Instance.HandleVisibility(isDay);

        buttonAudioSource = gameObject.AddComponent<AudioSource>();
        buttonAudioSource.clip = dayNightChangeSound;

        stageManager = FindObjectOfType<StageManager>();
        if (stageManager == null)
        {
            Debug.LogError("stageManager를 찾을 수 없습니다.");
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            // Flips on every qualifying entry, so two entries in a row bring back the starting
            // state.
            isDay = !isDay;
            stageManager.changeIsDay();

            if (isDay)
            {
                // isDay 경우 버튼으로 올라오는 트리거실행
                buttonAnimator.SetTrigger("ReleaseButton");
            }
            else
            {
                // 아닐 경우 버튼으로 눌리는 트리거 실행
                buttonAnimator.SetTrigger("PressButton");
            }



            // DayBackgroundController의 가시성 상태 업데이트
            DayBackgroundController.Instance.HandleVisibility(isDay);

            buttonAudioSource.PlayOneShot(dayNightChangeSound);
        }
    }

}
