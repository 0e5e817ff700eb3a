/*
 * Shows and hides the game-over, pause and stage-clear panels, reloads the current scene or
 * returns to stage selection, and lights up to three star objects. All panels start hidden in
 * Start, and ShowPopup picks one by number. Resume hides pause and game-over but leaves
 * stage-clear as it is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class popUpManager : MonoBehaviour
{
    public GameObject gameOverPanel;
    public GameObject pausePanel;
    public GameObject stageClearPanel;

    private void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        if (pausePanel != null) {
            pausePanel.SetActive(false);
        }
        if (gameOverPanel != null)
        {
            gameOverPanel.SetActive(false);
        }
        if (stageClearPanel != null)
        {
            stageClearPanel.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowPopup(int panelNum)
    {
        // 0 is game over, 1 pause and 2 stage clear; any other number shows nothing, and a panel
        // left unset in the Inspector is skipped.
        if (panelNum == 0)
        {
            if (gameOverPanel != null)
            {
                gameOverPanel.SetActive(true);
            }
        }
        else if (panelNum == 1)
        {
            if (pausePanel != null)
            {
                pausePanel.SetActive(true);
            }
        }
        else if (panelNum == 2)
        {
            if (stageClearPanel != null)
            {
                stageClearPanel.SetActive(true);
            }
        }
    }

    public void Resume()
    {
        //panel 끄기
        if (pausePanel != null)
        {
            pausePanel.SetActive(false);
        }
        if (gameOverPanel != null)
        {
            gameOverPanel.SetActive(false);
        }

    }

    /// <summary>
    /// Reloading by the active scene's name restarts whichever stage is open, resetting all its
    /// objects.
    /// </summary>
    public void Restart()
    {
        // 다시 실행
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Exit()
    {
        // 나가기 -> stageSelect Scene으로 이동
        SceneManager.LoadScene("stageSelect");
    }

    // 스테이지 넘겨주는 수에 따라 별개수 렌더링
    public void rateStage(int starNum)
    {
        // GameObject.Find looks up by name and returns only active objects. All three stars must
        // be active and named exactly like this when rateStage runs, or the error branch is taken.
        GameObject star1 = GameObject.Find("activatedStar1");
        GameObject star2 = GameObject.Find("activatedStar2");
        GameObject star3 = GameObject.Find("activatedStar3");


            if (star1 != null && star2 != null && star3 != null)
            {
                // Star n and the stars before it are shown and the rest hidden, so starNum 2 shows
                // stars 1 and 2; values outside 1 to 3 change nothing.
                if (starNum == 1)
                {
                    // star1만 활성화
                    star1.SetActive(true);
                    star2.SetActive(false);
                    star3.SetActive(false);
                }
                else if (starNum == 2)
                {
                    // star1과 star2 활성화
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(false);
                }
                else if (starNum == 3)
                {
                    // star1, star2, star3 모두 활성화
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                }
            }
            else
            {
                Debug.LogError("star gameobject를 찾지 못했습니다.");
            }

    }

}
