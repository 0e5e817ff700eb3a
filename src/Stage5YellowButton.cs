/*
 * Toggles a yellow tile each time a character tagged sunny or moony enters the button's trigger.
 * The first entry presses the button and the next entry releases it. The tile does the moving and
 * the sound.
 */
using UnityEngine;

public class Stage5YellowButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private bool isPressed = false;
    public Stage5YellowTile yellowTile;

    void Start()
    {
        buttonAnimator = GetComponent<Animator>();
        if (yellowTile == null)
        {
            Debug.LogError("Stage5YellowTile script reference is not assigned in the Inspector.");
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
                yellowTile.SetButtonState(true);
            }
            else
            {
                buttonAnimator.SetTrigger("ReleaseButton");
                yellowTile.SetButtonState(false);
            }
        }
    }
}
