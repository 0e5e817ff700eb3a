/*
 * Counts the time since the object started and writes it every frame as zero-padded mm:ss, the
 * text StageManager parses for scoring.
 */
using UnityEngine;
using TMPro;

public class Timer : MonoBehaviour
{
    private float elapsedTime;
    public TextMeshProUGUI timerText; 

    void Start()
    {

    }

    void Update()
    {
        elapsedTime += Time.deltaTime;

        UpdateTimerText();
    }

    void UpdateTimerText()
    {
        float minutes = Mathf.FloorToInt(elapsedTime / 60);
        // Example: 125.7 s shows as "02:05".
        float seconds = Mathf.FloorToInt(elapsedTime % 60);

        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
