/*
 * A pickup only the sunny character can take. On touch it marks itself collected, tells
 * StageManager with player number 1 and hides. StageManager shows or hides it with the day flag.
 */
using UnityEngine;

public class sunnyCoin : MonoBehaviour
{
    public bool isCollected;
    private StageManager stageManager;

    void Start()
    {
        stageManager = FindObjectOfType<StageManager>();
        if(stageManager == null) {
            Debug.LogError("stageManager를 찾을 수 없습니다.");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("sunny")) {
            CollectCoin();
        }
    }

    private void CollectCoin()
    {
        Debug.Log("코인을 먹었습니다!");
        isCollected = true;
        // Signals before hiding, so the door check counts this coin at once.
        stageManager.CollectCoinSignal(1);
        this.gameObject.SetActive(false);
    }

    public void changeSunnyCoinState(bool isDay) {
        // Skipping collected coins keeps them hidden across day/night switches.
        if (isCollected == false) {
            if (isDay == true) {
                gameObject.SetActive(true);
            }
            else {
                gameObject.SetActive(false);
            } 
        }
    }
}
