using UnityEngine;

/// <summary>
/// Hold button: the red tile stays pressed only while a player is inside the trigger.
/// </summary>
public class stage5RedButton : MonoBehaviour
{
    private Animator buttonAnimator;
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
    /// There is no count of players inside, so if both stand here and one leaves, the tile is
    /// released though one still stands on it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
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
    /// Any player leaving releases the tile, even if the other player is still inside.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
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
