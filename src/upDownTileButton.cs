using UnityEngine;

/// <summary>
/// Hold button: the tile stays up only while a player is inside the trigger.
/// </summary>
public class upDownTileButton : MonoBehaviour
{
    private Animator buttonAnimator;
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
    /// There is no count of players inside, so if both stand here and one leaves, the tile drops
    /// though one still stands on it.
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
                Debug.LogError("upDownTile script reference is null. Ensure it is properly assigned.");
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
                Debug.LogError("upDownTile script reference is null. Ensure it is properly assigned.");
            }
        }
    }
}
