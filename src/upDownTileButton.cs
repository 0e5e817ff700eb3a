using UnityEngine;

/// <summary>
/// Hold button: the tile stays up only while a player is inside the trigger.
/// </summary>
public class upDownTileButton : MonoBehaviour
{
    private Animator buttonAnimator;
    private int playersOnButton = 0; // players standing on the button
    public upDownTile tileScript;

    void Start()
    {
        buttonAnimator = GetComponent<Animator>();
        if (tileScript == null)
        {
            Debug.LogError("upDownTile script reference is not assigned in the Inspector.");
        }
    }

    /// <summary>
    /// Counts the players inside, so if both stand here and one leaves, the tile stays up.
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
                Debug.LogError("upDownTile script reference is null. Ensure it is properly assigned.");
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
                Debug.LogError("upDownTile script reference is null. Ensure it is properly assigned.");
            }
        }
    }
}
