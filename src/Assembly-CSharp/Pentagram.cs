/*
 * Spawns the assigned rebeckah Transform at this object's position and rotation two seconds after
 * createRebeckah is called. Each call spawns another copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pentagram : MonoBehaviour {

    public Transform rebeckah;

    public void createRebeckah(){
        
        StartCoroutine(Create());

    }

    IEnumerator Create(){
        yield return new WaitForSeconds(2);

        Instantiate(rebeckah, transform.position, transform.rotation);

    }
}
