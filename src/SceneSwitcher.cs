/*
 * Loads a scene chosen by the destScene number after a button press. It first plays a click sound
 * and waits for the clip's length, so the sound is heard before the switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitcher : MonoBehaviour
{
    // 호출하고자 하는 씬 번호
    public int destScene;

    //버튼 클릭 사운드
    public AudioClip buttonClickSound;
    private AudioSource audioSource;

    private void Start()
    {
        // AudioSource 컴포넌트 추가
        audioSource = GetComponent<AudioSource>();
        // Reuses an AudioSource already on the object and adds one only when none exists.
        if (audioSource == null) {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.clip = buttonClickSound;
    }

    public void SwitchToStageSelectScene()
    {
        Debug.Log("버튼이 눌렸습니다."); // 버튼이 눌렸는지 확인용 로그

        // 버튼 클릭 사운드 재생
        if (buttonClickSound != null)
        {
            audioSource.PlayOneShot(buttonClickSound);
        }
        // 지정된 씬으로 이동


        StartCoroutine(LoadSceneAfterDelay());
    }

    private System.Collections.IEnumerator LoadSceneAfterDelay()
    {
        // Waits the clip length in seconds, or no real delay when no clip is set.
        yield return new WaitForSeconds(buttonClickSound != null ? buttonClickSound.length : 0f);
        //여기서 씬 지정하면 그 씬으로 이동함.
        if (destScene == 0)
        {
            // 0 is the main scene, 1 stage select, and 2 to 6 are Stage1 to Stage5, so destScene 3
            // loads Stage2; any other value loads nothing.
            SceneManager.LoadScene("MainScene");
        }
        else if (destScene == 1)
        {
            SceneManager.LoadScene("stageSelect");
        }
        else if (destScene == 2)
        {
            SceneManager.LoadScene("Stage1");
        }
        else if (destScene == 3)
        {
            SceneManager.LoadScene("Stage2");
        }
        else if (destScene == 4)
        {
            SceneManager.LoadScene("Stage3");
        }
        else if (destScene == 5)
        {
            SceneManager.LoadScene("Stage4");
        }
        else if (destScene == 6)
        {
            SceneManager.LoadScene("Stage5");
        }
    }
}
