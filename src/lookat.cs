/*
 * Each frame turns this object to face the object named baptor.
 */
using UnityEngine;

public class lookat : MonoBehaviour {
public Transform target;

public void Update () {
	transform.LookAt (target);
	}

public void Main () {
    Screen.showCursor = false;

    target = GameObject.Find("baptor").transform;
    }
}
