/*
 * RequireComponent makes Unity attach a BoxCollider2D wherever this script is added.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class DrawBoxcast : MonoBehaviour
{
	void Start()
    {
    }

	void OnTriggerExit2D(Collider2D coll)
    {
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
    }
}
