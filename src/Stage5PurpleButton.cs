/*
 * Toggles a purple tile each time a character tagged sunny or moony enters the button's trigger.
 * The first entry presses the button and the next entry releases it. The tile does the moving and
 * the sound.
 */
using UnityEngine;

public class Stage5PurpleButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private bool isPressed = false;
    public Stage5PurpleTile purpleTile;


    void Start()
    {
        buttonAnimator = GetComponent<Animator>();
        if (purpleTile == null)
        {
            Debug.LogError("Stage5PurpleTile script reference is not assigned in the Inspector.");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            // Only entries count and exits do nothing, so stepping off and back on flips the state
            // again.
            isPressed = !isPressed;

            if (isPressed)
            {
                buttonAnimator.SetTrigger("PressButton");
                purpleTile.SetButtonState(true);
            }
            else
            {
                buttonAnimator.SetTrigger("ReleaseButton");
                purpleTile.SetButtonState(false);
            }
        }
    }
}
