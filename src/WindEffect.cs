/*
 * Pushes characters tagged sunny or moony upward while they are inside the trigger. It adds a
 * fixed upward force to their Rigidbody2D on entry and on every stay callback.
 */
using UnityEngine;

public class WindEffect : MonoBehaviour
{
    public float upwardForce = 30f;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            ApplyWindEffect(other.gameObject);
        }
    }
    /// <summary>
    /// The force is added on each stay callback, so the push repeats every physics step and works
    /// against gravity for as long as the character stays inside.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
            ApplyWindEffect(other.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("sunny") || other.CompareTag("moony"))
        {
           RemoveWindEffect(other.gameObject);
        }
    }

    private void ApplyWindEffect(GameObject affectedObject)
    {
        Rigidbody2D rb = affectedObject.GetComponent<Rigidbody2D>();

        if (rb != null)
        {
            // With the default 30 this is (0, 30), applied as a continuous force, so a heavier
            // body rises more slowly.
            Vector2 windDirection = Vector2.up * upwardForce;
            rb.AddForce(windDirection);
        }
    }

    private void RemoveWindEffect(GameObject affectedObject)
    {
    }
}
