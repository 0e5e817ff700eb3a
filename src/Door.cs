/*
 * Opens a door only while both a sunny- and a moony-tagged collider are inside its trigger, and
 * closes it as soon as either leaves. Opening sets the animator's setOpen flag, plays a sound and
 * calls StageManager.StageClear; closing only clears the flag. A separate setActiveDoor flag is
 * raised in Start and lowered by Update once the activeDoor animation has played through, with a
 * sound while that state runs.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Sprite doorClosedSprite;
    public Sprite doorOpenedSprite;

    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Colliders of each player currently inside; cleared on exit, so the pair check sees only who
    /// is still present.
    /// </summary>
    private Collider2D sunnyCollider;
    private Collider2D moonyCollider;
    private Animator animator;
    public bool isOpen = false;
    public StageManager stageManager;

    private AudioSource openDoorAudioSource;
    public AudioClip openDoorSound;
    private AudioSource activeDoorAudioSource;
    public AudioClip activeDoorSound;

    void Start()
    {
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        // AudioSource 컴포넌트 추가, 인스펙터에서 사운드 설정
        openDoorAudioSource = gameObject.AddComponent<AudioSource>();
        activeDoorAudioSource = gameObject.AddComponent<AudioSource>();

        if (spriteRenderer == null)
        {
            Debug.LogError("SpriteRenderer 컴포넌트를 찾을 수 없습니다.");
        }


        if (animator != null)
        {
            animator.SetBool("setActiveDoor", true);

        }

        CloseDoor();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny"))
        {
            sunnyCollider = other;
        }
        else if (other.CompareTag("moony"))
        {
            moonyCollider = other;
        }

        // Checked after every entry, so the door opens when the second of the two arrives,
        // whichever one it is.
        if (sunnyCollider != null && moonyCollider != null)
        {
            OpenDoor();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other == sunnyCollider)
        {
            sunnyCollider = null;
        }
        else if (other == moonyCollider)
        {
            moonyCollider = null;
        }

        if (sunnyCollider == null || moonyCollider == null)
        {
            CloseDoor();
        }
    }

    void Update()
    {
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

        // "activeDoor" 상태가 시작될 때 사운드 재생
        if (stateInfo.IsName("activeDoor") && stateInfo.normalizedTime < 1f && !activeDoorAudioSource.isPlaying)
        {
            activeDoorAudioSource.PlayOneShot(activeDoorSound);
        }

        // "activeDoor" 애니메이션이 끝나면 isActiveDoor를 false로 설정
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("activeDoor"))
        {
            // normalizedTime counts passes through the state, so 1 or more means activeDoor has
            // played once in full before setActiveDoor is lowered.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                animator.SetBool("setActiveDoor", false);
            }
        }
    }

    void OpenDoor()
    {
        animator.SetBool("setOpen", true);
        isOpen = true;

        // 문 열리는 소리 재생
        if (openDoorAudioSource != null && openDoorSound != null && !openDoorAudioSource.isPlaying)
        {
            openDoorAudioSource.PlayOneShot(openDoorSound);
        }
        Debug.Log("문이 열렸습니다!");

        // stageManager의 StageClear 함수 호출 
        stageManager.StageClear(isOpen);
    }

    void CloseDoor()
    {
        animator.SetBool("setOpen", false);
        isOpen = false;
        Debug.Log("문이 닫혔습니다!");
    }
}
