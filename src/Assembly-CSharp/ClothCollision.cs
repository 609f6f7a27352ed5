/*
 * At start, assigns the single capsule collider from the Clothing object to every Cloth under this
 * object, so each cloth collides with that capsule.
 */
using UnityEngine;

public class ClothCollision : MonoBehaviour {

    private Cloth[] ClothColl;
    private CapsuleCollider[] JohnColl = new CapsuleCollider[1];

	// Use this for initialization
	void Start () {

        JohnColl[0] = GameObject.Find("Clothing").GetComponent<CapsuleCollider>();
        ClothColl = GetComponentsInChildren<Cloth>();

        for (int i = 0; i < ClothColl.Length; i++) {
                
            ClothColl[i].capsuleColliders = JohnColl;

        }
    }
}
