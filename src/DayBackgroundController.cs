using UnityEngine;

public class DayBackgroundController : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later duplicates destroy themselves.
    /// </summary>
    public static DayBackgroundController Instance; //이 오브젝트 지칭

    private bool isVisible = true; //보이는 True, 안 보이는 False

    // 싱글톤 인스턴스 
    private void Awake()
    {
        // Awake은 게임 시작될 때 호출되는 함수. 이 오브젝트 초기화용
        if (Instance == null)
        {
            // 싱글톤이 null이면 즉 오브젝트 복제 안 되었으면 this (오브젝트 그 자체) 로 입력
            Instance = this;
        }
        else
        {
            // 이미 인스턴스가 있으면 파괴. 1개의 인스턴스 유지 
            Destroy(gameObject); // 중복된 오브젝트 제거
        }

        // Applies the starting state once so the object's active flag matches isVisible.
        HandleVisibility(isVisible); //최초 상태 보고 가시성 여부를 HandleVisibility 함수로 변환
    }

    //가시성 상태를 업데이트, 월드에 반영.
    public void HandleVisibility(bool newVisibility)
    {
        isVisible = newVisibility;
        // Deactivating the object stops its own Update and triggers, but this method can still be
        // called through Instance.
        gameObject.SetActive(isVisible); // SetActive(active) 은 월드 배경을 비추냐 마냐를 T/F값으로 표현
    }

}
