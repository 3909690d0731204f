/*
 * Passes trigger contacts up the hierarchy as TriggerEnter and TriggerExit messages. For 0.3
 * seconds after Start only Brick, Border, Water and Stone are passed on; after that, Castle,
 * Player and other enemies count too.
 */
using UnityEngine;

public class EnemyCollition : MonoBehaviour
{
    private bool _isMoveOver = true;
    void Start()
    {
        // Ends the terrain-only window by clearing the flag after the delay.
        Invoke("MoveOver", 0.3f);
    }
    void MoveOver()
    {
        _isMoveOver = false;
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (_isMoveOver)
        {
            if (collider.tag == "Brick" ||
                collider.tag == "Border" ||
                collider.tag == "Water" ||
                collider.tag == "Stone")
            {
                // DontRequireReceiver keeps the send from failing when no ancestor handles
                // TriggerEnter.
                transform.SendMessageUpwards("TriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (collider.tag == "Brick" ||
                collider.tag == "Border" ||
                collider.tag == "Water" ||
                collider.tag == "Stone" ||
                collider.tag == "Castle" ||
                collider.tag == "Player" ||
                (collider.tag == "Enemy" && collider.gameObject != transform.parent.gameObject))
            {
                transform.SendMessageUpwards("TriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        // Exits go up for every tag, including ones whose enter was filtered out.
        transform.SendMessageUpwards("TriggerExit", collider, SendMessageOptions.DontRequireReceiver);
    }
}
