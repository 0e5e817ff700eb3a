using UnityEngine;

/// <summary>
/// Shows or hides the story canvas, hiding it at start.
/// </summary>
public class storyDisplayControiller : MonoBehaviour
{
    public GameObject canvas;

    void Start()
    {
        canvas.SetActive(false);    // 스토리 캔버스 비활성화
    }

    public void ActivateCanvas()
    {
        canvas.SetActive(true);     // 스토리 캔버스 활성화
    }

    public void InactivateCanvas()
    {
        canvas.SetActive(false);    // 스토리 캔버스 비활성화
    }
}
