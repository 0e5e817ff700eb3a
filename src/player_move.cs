using System.Resources;
using UnityEngine;
using static UnityEngine.GraphicsBuffer;

/// <summary>
/// Controls for sunny, using the arrow keys and the "Horizontal" axis.
/// </summary>
public class player_move : MonoBehaviour
{
    public float maxSpeed;
    public float jumpPower;
    private int jumpsRemaining;
    private int maxJumps = 1;

    private AudioSource underwaterAudioSource;
    public AudioClip underwaterSound;

    private AudioSource coinCollectAudioSource;
    public AudioClip coinCollectSound;

    private AudioSource jumpAudioSource;
    public AudioClip jumpSound;

    private StageManager stageManager;
    Rigidbody2D rigid;
    SpriteRenderer spriteRenderer;
    Animator anim;
    void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        jumpsRemaining = maxJumps;

        // AudioSource 컴포넌트 추가
        underwaterAudioSource = gameObject.AddComponent<AudioSource>();
        coinCollectAudioSource = gameObject.AddComponent<AudioSource>();
        jumpAudioSource = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        stageManager = FindObjectOfType<StageManager>();
        if (stageManager == null)
        {
            Debug.LogError("stageManager를 찾을 수 없습니다.");
        }

        // moony 태그의 마스크를 때리지 않도록 수정
        IgnoreCollisionWithTag("moony");
    }

    // Update is called once per frame
    void Update()
    {

        // 1. 이동(Move) **********************************************************
        if (Input.GetKeyDown(KeyCode.UpArrow) && jumpsRemaining > 0)
        {
            // Zeroes vertical speed first so every jump gets the same height whether falling or
            // rising.
            rigid.velocity = new Vector2(rigid.velocity.x, 0f);

            // 위로 가려는 힘 Axis Up -> Axis = axis up
            rigid.AddForce(Vector2.up * jumpPower, ForceMode2D.Impulse);

            // 점프 애니메이션 시작, 남은 점프 횟수 감소
            anim.SetBool("is_jumping", true);

            // Clamped so the count never goes below zero.
            jumpsRemaining = Mathf.Max(0, jumpsRemaining - 1);

            //Jump Sound
            if (jumpAudioSource != null && jumpSound != null)
            {
                jumpAudioSource.PlayOneShot(jumpSound);
            }
        }
           

        // 점프 키 조건 확인

        // 2. 정지(Stop) ********************************************************

        // 멈추기 0.5
        if (Input.GetButtonUp("Horizontal"))
        {
            // Keeps the direction but cuts horizontal speed to 0.5 on key release, so the player
            // stops sharply instead of sliding.
            rigid.velocity = new Vector2(rigid.velocity.normalized.x * 0.5f, rigid.velocity.y);
        }

        // 3. 방향 전환(Dircetion change) ***************************************

        // 내가 무슨 키를 누르고 있냐
        if (Input.GetButton("Horizontal"))
        {
            // Faces left only for a raw -1; releasing the key keeps the last facing.
            spriteRenderer.flipX = Input.GetAxisRaw("Horizontal") == -1;
        }



        // 4. 애니메이션(Animation) ********************************************
        if (Mathf.Abs(rigid.velocity.x) < 0.3)
        {
            anim.SetBool("is_walking", false);
        }
        else
        {
            anim.SetBool("is_walking", true);
        }

        if (IsTouchingSunnyWater() && underwaterAudioSource != null && underwaterSound != null && !underwaterAudioSource.isPlaying)
        {
            underwaterAudioSource.PlayOneShot(underwaterSound);
        }
    }

    private bool IsTouchingSunnyWater()
    {
        // 현재 위치에서 반경 내의 모든 충돌체 검사
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, 0.5f);

        foreach (Collider2D collider in colliders)
        {
            if (collider.CompareTag("sunnyWater"))
            {
                return true;
            }
        }
        return false;
    }

    // 5. 이동(Move) **********************************************************
    void FixedUpdate()
    {
        // (2) Force
        float h = Input.GetAxisRaw("Horizontal");
        // Adds an impulse each physics step; the clamp below keeps the result within maxSpeed.
        rigid.AddForce(Vector2.right * h, ForceMode2D.Impulse);

        // 최고 속도 설정
        if (rigid.velocity.x > maxSpeed) // 오른쪽 속력 제한
        {
            rigid.velocity = new Vector2(maxSpeed, rigid.velocity.y);
        }
        else if (rigid.velocity.x < maxSpeed * (-1))//왼쪽 속력 제한
        {
            rigid.velocity = new Vector2(maxSpeed* (-1), rigid.velocity.y);
        }


        //점프 레이캐스트 사용
        // raycast 발사 -> 바닥 검출
        // Debug.DrawRay(시작 위치, 방향(끝-시작), 색깔);

        if (rigid.velocity.y <= 0f)
        {
            Debug.DrawRay(rigid.position, Vector3.down, new Color(0, 1, 0));

            RaycastHit2D rayHit1 = Physics2D.Raycast(rigid.position, Vector3.down, 1, LayerMask.GetMask("Platform"));
            RaycastHit2D rayHit2 = Physics2D.Raycast(rigid.position, Vector3.down, 1, LayerMask.GetMask("Item"));

            if (rayHit1.collider != null || rayHit2.collider != null)
            {
                // Only a ray that hit counts, since a miss reports distance 0.
                if ((rayHit1.collider != null && rayHit1.distance < 0.5f) || (rayHit2.collider != null && rayHit2.distance < 0.5f))
                {
                    jumpsRemaining = maxJumps;
                    anim.SetBool("is_jumping", false);
                }
            }
        } 

        // After the death clip plays once the player hides and the game ends; isGameOver keeps
        // gameOver from running twice when both players die.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("dead"))
        {
            if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                gameObject.SetActive(false);
                if (!stageManager.isGameOver)
                {
                    stageManager.isGameOver = true;
                    stageManager.gameOver();
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunnyCoin"))
        {
            // 코인 먹을 때 소리
            if (coinCollectAudioSource != null && coinCollectSound != null && !coinCollectAudioSource.isPlaying)
            {
                coinCollectAudioSource.PlayOneShot(coinCollectSound);
            }
        }
        // moonyWater 태그와 충돌 시 "물에 닿아 죽었습니다!" 로그 출력
        else if (other.CompareTag("moonyWater") || other.CompareTag("greenWater"))
        {
            DieInWater();
        }
    }

    private void DieInWater()
    {
        Debug.Log("물에 닿아 죽었습니다!");

        // Only starts the animation; FixedUpdate hides the player when it ends.
        anim.SetBool("is_Dead", true);

        //이렇게 되면 애니메이션에서 죽는 게 나타남 -> 그 후에 gameObject.setActive(false); 실행FixedUpdate에서
    }

    // 태그를 이용하여 마스크와 충돌하지 않도록 설정
    void IgnoreCollisionWithTag(string tagToIgnore)
    {
        Collider2D myCollider = GetComponent<Collider2D>();

        if (myCollider != null)
        {
            // 충돌하지 않아야 할 객체 찾기 (태그 기준)
            GameObject objectWithTag = GameObject.FindGameObjectWithTag(tagToIgnore);

            if (objectWithTag != null)
            {
                Collider2D objCollider = objectWithTag.GetComponent<Collider2D>();

                if (objCollider != null)
                {
                    // 충돌 무시 설정
                    Physics2D.IgnoreCollision(myCollider, objCollider, true);
                }
            }
        }
        else {
            Debug.Log("mycollider 탐지 실패");
        }
    }
}
