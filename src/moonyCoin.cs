/*
 * A coin that the moony-tagged player collects on contact: it reports to StageManager and hides
 * itself. While uncollected, it is shown only at night.
 */
using UnityEngine;

public class moonyCoin : MonoBehaviour
{
    public bool isCollected = false;

    private StageManager stageManager;

    private void Start()
    {
        stageManager = FindObjectOfType<StageManager>();
        if (stageManager == null)
        {
            Debug.LogError("stageManager를 찾을 수 없습니다.");
        }
    }

    //moony가 코인 건드렸을 때 실행되는 함수
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("moony"))
        {
            CollectCoin();
        }
    }

    private void CollectCoin()
    {
        Debug.Log("코인을 먹었습니다!");
        // Set before the object is disabled; this flag is what stops changeMoonyCoinState from
        // reactivating it.
        isCollected = true;

        //코인으로 인한 점수 추가 부분.
        stageManager.CollectCoinSignal(2);

        gameObject.SetActive(false);
    }

    //낮, 밤 구분에 따라서 구성 요소 i/o
    public void changeMoonyCoinState(bool isDay)
    {
        // Collected coins are skipped, so a day/night switch never brings them back.
        if (!isCollected)
        {
            if (!isDay)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }


    }
}
