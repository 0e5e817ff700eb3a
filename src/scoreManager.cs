/*
 * Shows the saved star rating of one stage. At Start it reads the PlayerPrefs key "Stage" plus
 * currentStage, the same key StageManager writes on a clear. It then turns on that many of three
 * child star objects.
 */
using UnityEngine;

public class scoreManager : MonoBehaviour
{
    public int currentStage;

    void Awake()
    {
        
    }

    void Start()
    {
        // Defaults to 0 for a stage never cleared, which hides all three stars.
        int starNum = PlayerPrefs.GetInt("Stage" + currentStage.ToString(), 0);
        Debug.Log("current Stage is " + currentStage.ToString() + ", score is " + starNum.ToString());
            
        rateStage(starNum);
    }

    void Update()
    {

    }

    public void rateStage(int starNum)
    {
        // Searches by name among direct children only. All three stars must exist or nothing
        // changes.
        Transform star1 = transform.Find("activatedStar1");
        Transform star2 = transform.Find("activatedStar2");
        Transform star3 = transform.Find("activatedStar3");

        if (star1 != null && star2 != null && star3 != null)
        {
            // Values outside 0 to 3 match no branch and leave the stars as they were.
            if (starNum == 1)
            {
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);

            }
            else if (starNum == 2)
            {
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(false);
            }
            else if (starNum == 3)
            {
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(true);
            }
            else if (starNum == 0)
            {
                star1.gameObject.SetActive(false);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
            }
        }

        else
        {
            Debug.LogError("star gameobject를 찾지 못했습니다.");
        }
    }

}
