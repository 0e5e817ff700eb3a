using UnityEngine;

/// <summary>
/// Floor button that holds the linked openCloseDoor raised while a player stands on it.
/// </summary>
public class openCloseDoorButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private int playersOnButton = 0; // players standing on the button
    public openCloseDoor doorScript; // openCloseDoor 스크립트 참조 

    void Start()
    {
        buttonAnimator = GetComponent<Animator>();

        if (doorScript == null)
        {
            Debug.LogError("openCloseDoor script reference is not assigned in the Inspector.");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            playersOnButton++;
            // 버튼을 누르는 트리거 실행
            buttonAnimator.SetTrigger("PressButton");

            // openCloseDoor에 버튼 상태 전달 
            if (doorScript != null)
            {
                // Either player entering sets pressed; playersOnButton tracks how many are on it.
                doorScript.SetButtonState(true);
            }
            else
            {
                Debug.LogError("openCloseDoor script reference is null. Ensure it is properly assigned.");
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // 오브젝트가 버튼에서 벗어나면 버튼을 원래 위치로 되돌리는 트리거 실행
        if ((other.CompareTag("sunny") || other.CompareTag("moony")) && --playersOnButton == 0)
        {
            // Only the last player leaving lowers the door.
            buttonAnimator.SetTrigger("ReleaseButton");

            // openCloseDoor에 버튼 상태 전달
            if (doorScript != null)
            {
                doorScript.SetButtonState(false);
            }
            else
            {
                Debug.LogError("openCloseDoor script reference is null. Ensure it is properly assigned.");
            }
        }
    }
}
