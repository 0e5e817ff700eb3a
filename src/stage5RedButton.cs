using UnityEngine;

/// <summary>
/// Hold button: the red tile stays pressed only while a player is inside the trigger.
/// </summary>
public class stage5RedButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private int playersOnButton = 0; // players standing on the button
    public stage5RedTile tileScript;

    void Start()
    {
        buttonAnimator = GetComponent<Animator>();
        if (tileScript == null)
        {
            Debug.LogError("stage5RedTile script reference is not assigned in the Inspector.");
        }
    }

    /// <summary>
    /// Counts the players inside, so if both stand here and one leaves, the tile stays pressed.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            playersOnButton++;
            buttonAnimator.SetTrigger("PressButton");

            if (tileScript != null)
            {
                tileScript.SetButtonState(true);
            }
            else
            {
                Debug.LogError("stage5RedTile script reference is null. Ensure it is properly assigned.");
            }
        }
    }

    /// <summary>
    /// Only the last player leaving releases the tile.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if ((other.CompareTag("sunny") || other.CompareTag("moony")) && --playersOnButton == 0)
        {
            buttonAnimator.SetTrigger("ReleaseButton");

            if (tileScript != null)
            {
                tileScript.SetButtonState(false);
            }
            else
            {
                Debug.LogError("stage5RedTile script reference is null. Ensure it is properly assigned.");
            }
        }
    }
}
