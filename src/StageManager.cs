/*
 * Tracks the stage's coins, its door and the day/night flag, and scores a cleared stage. At Start
 * it gathers coins by tag and passes each the day flag. Coins report through CollectCoinSignal,
 * which shows the door once both players' counts reach their totals. StageClear reads the
 * on-screen time text, turns it into one to three stars, shows the popup and saves the stars in
 * PlayerPrefs under "Stage" plus the stage number, the key scoreManager reads back. changeIsDay
 * flips the flag and passes it to every coin.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageManager : MonoBehaviour
{
    private GameObject[] SunnyCoins;
    private GameObject[] MoonyCoins;
    public int totalSunnyCoins;
    public int totalMoonyCoins;
    public int sunnyCollectedCoins = 0;
    public int moonyCollectedCoins = 0;
    private GameObject door;
    public TextMeshProUGUI timerText; 
    public bool isGameOver;
    public int timeLimit; // 스테이지 별 제한 시간 (초 단위)
    public int currentStage;
    private GameObject sunny;
    private GameObject moony;
    public bool isDay = true;

    public popUpManager popUpInstance;

    void Awake()
    {
        door = GameObject.Find("Door");
        if(door != null)
        {
            // The door is found by name, so the scene object must be called "Door". It stays
            // hidden until ActivateDoor sees every coin collected.
            door.SetActive(false);
        }
        else
        {
            Debug.LogError("Door GameObject를 찾을 수 없습니다.");
        }
        
        sunny = GameObject.Find("sunny");
        moony = GameObject.Find("moony");

        if (sunny == null && moony == null) {
            Debug.LogError("sunny&moony를 찾을 수 없습니다.");
        }

        if (popUpInstance == null)
        {
            Debug.LogError("popUpManager를 찾을 수 없습니다.");
        }
        else
        {
            Debug.Log("popUpManager 초기화");
        }
    }

    void Start()
    {
        // Totals are counted once here, and FindGameObjectsWithTag returns only active objects, so
        // only coins active at Start are counted.
        SunnyCoins = GameObject.FindGameObjectsWithTag("sunnyCoin");
        MoonyCoins = GameObject.FindGameObjectsWithTag("moonyCoin");

        totalSunnyCoins = SunnyCoins.Length;
        totalMoonyCoins = MoonyCoins.Length;

        foreach (GameObject coin in SunnyCoins)
        {
            sunnyCoin sunnyCoin = coin.GetComponent<sunnyCoin>();
            if(sunnyCoin != null) {
                // Sets each coin's visibility from the starting day flag, which is true unless
                // changed in the Inspector.
                sunnyCoin.changeSunnyCoinState(isDay);
            }
        }

        foreach (GameObject coin in MoonyCoins)
        {
            moonyCoin moonyCoin = coin.GetComponent<moonyCoin>();
            if(moonyCoin != null) {
                moonyCoin.changeMoonyCoinState(isDay);
            }
        }

        isGameOver = false;
        Debug.Log("isGameOver 초기화");
    }

    void Update()
{
}

    public void CollectCoinSignal(int playerNumber)
    {
        // 1 counts a sunny coin and 2 a moony coin. Any other number adds nothing, but the door is
        // still checked.
        if (playerNumber == 1) {
            sunnyCollectedCoins++;
        } else if(playerNumber == 2) {
            moonyCollectedCoins++;
        }

        ActivateDoor();
    }

    private void ActivateDoor()
    {
        // Both counts must equal their totals at once. Example: with 3 sunny and 2 moony coins,
        // the door appears on whichever pickup brings the counts to 3 and 2.
        if (sunnyCollectedCoins == totalSunnyCoins && moonyCollectedCoins == totalMoonyCoins)
        {
            door.SetActive(true);
        }
    }

    public void StageClear(bool isOpen) {
        if(isOpen == true) {
            Debug.Log("스테이지 클리어! " + timerText.text);
            // ConvertToSeconds gives -1 for text not in "mm:ss" form. In that case no stars, popup
            // or save happen.
            double convertedTime = ConvertToSeconds(timerText.text);
            int starNum = 1;        // 별의 개수

            if (convertedTime != -1.0) {
                // Example: a timeLimit of 60 gives bounds of 72 and 90 seconds, so 70 s earns 3
                // stars, 85 s earns 2 and 95 s earns 1.
                double timeLimitX1_2 = timeLimit * 1.2;
                double timeLimitX1_5 = timeLimit * 1.5;

                if(convertedTime <=  timeLimitX1_2) {
                    starNum = 3;
                }
                else if(timeLimitX1_2 < convertedTime && convertedTime <= timeLimitX1_5) {
                    starNum = 2;
                }
                else if (timeLimitX1_5 < convertedTime) {
                    starNum = 1;
                }

                popUpInstance.ShowPopup(2);
                popUpInstance.rateStage(starNum);

                string currentStageString = "Stage" + currentStage.ToString();
                Debug.Log(currentStageString);
                // Each clear overwrites this stage's saved stars, even with a lower count.
                PlayerPrefs.SetInt(currentStageString, starNum);
                Debug.Log("Stage Score: " + PlayerPrefs.GetInt(currentStageString, 0));
            }
        }
        else {
            Debug.Log("스테이지 클리어 실패!");
        }
    }

    public void gameOver() {
        Debug.Log("gameOver!");

        if (popUpInstance != null)
        {
            // Popup index 0 here, while a stage clear uses index 2.
            popUpInstance.ShowPopup(0);
        }
        else
        {
            Debug.LogError("popUpManager instance not found.");
        }
    }

    //낮/밤 전환시 코인 상태변경
    public void changeIsDay() {
        // Called once per switch. Sunny coins already collected stay hidden, because their state
        // method ignores collected coins.
        this.isDay = !isDay;

        foreach (GameObject coin in SunnyCoins)
        {
            sunnyCoin sunnyCoin = coin.GetComponent<sunnyCoin>();
            if(sunnyCoin != null) {
                sunnyCoin.changeSunnyCoinState(isDay);
            }
        }

        foreach (GameObject coin in MoonyCoins)
        {
            moonyCoin moonyCoin = coin.GetComponent<moonyCoin>();
            if(moonyCoin != null) {
                moonyCoin.changeMoonyCoinState(isDay);
            }
        }
    }
   
    private static int ConvertToSeconds(string timeString)
    {
        // Expects the "mm:ss" text written by Timer. Example: "01:25" gives 1*60+25 = 85.
        string[] parts = timeString.Split(':');

        if (parts.Length == 2)
        {
            try
            {
                int minutes = int.Parse(parts[0]);
                int seconds = int.Parse(parts[1]);

                return minutes * 60 + seconds;
            }
            catch (System.FormatException ex)
            {
                // Only format errors are caught here, and they fall through to return -1.
                System.Console.WriteLine("Error: " + ex.Message);
            }
        }

        return -1;
    }
}
