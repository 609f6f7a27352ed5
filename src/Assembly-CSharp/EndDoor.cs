/*
 * Enables this box collider according to NoDestroy.endDoor and exposes it through the static end
 * field.
 */
using UnityEngine;

public class EndDoor : MonoBehaviour {

    public static BoxCollider end;

	// Use this for initialization
	void Start () {

        end = GetComponent<BoxCollider>();
        end.enabled = NoDestroy.endDoor;
	}
}
