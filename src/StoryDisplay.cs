/*
 * Shows a sequence of story sprites each time the object is enabled. It moves to the next text
 * sprite and its matching image every five real-time seconds, then disables its own object after
 * the last one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StoryDisplay : MonoBehaviour
{
    public Image storyText;
    public Image storyImage;
    public Sprite[] imageList;
    public Sprite[] storyTexts;
    private int currentIndex = 0;

    void Start()
    {

    }

    void Update()
    {
    }

    private void OnEnable()
    {
        // Resetting here replays the story from the start on every enable.
        currentIndex = 0;
        StartCoroutine(ChangeStoryWithInterval(5.0f));
    }

    IEnumerator ChangeStoryWithInterval(float interval)
    {
        while (currentIndex < storyTexts.Length)
        {
            storyText.sprite = storyTexts[currentIndex];

            // If the image list is shorter than the text list, the last image stays on screen.
            if (imageList != null && imageList.Length > currentIndex)
            {
                storyImage.sprite = imageList[currentIndex];
            }

            currentIndex++;
            // The wait uses real time, so the pacing holds even when Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(interval);
        }

        gameObject.SetActive(false);
    }
}
