/*
 * Toggles a green tile each time a character tagged sunny or moony enters the button's trigger.
 * The first entry presses the button and the next entry releases it. The tile does the moving and
 * the sound.
 */
using UnityEngine;

public class stage5GreenButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private bool isPressed;
    public stage5GreenTile greenTile;

    void Start()
    {
        buttonAnimator = GetComponent<Animator>();
        if (greenTile == null)
        {
            Debug.LogError("Stage5GreenTile script reference is not assigned in the Inspector.");
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            // isPressed starts as the default false, so the first entry presses. Exits are
            // ignored.
            isPressed = !isPressed;

            if (isPressed)
            {
                buttonAnimator.SetTrigger("PressButton");
                greenTile.SetButtonState(true);
            }
            else
            {
                buttonAnimator.SetTrigger("ReleaseButton");
                greenTile.SetButtonState(false);
            }
        }
    }
}
