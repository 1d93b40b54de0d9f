/*
 * Pulls person2 to the cage. On each frame that its x scale is above 6 and
 * entercage.person2arrivedcage is false, it sets whichPerson to 2, steps each axis toward the cage
 * by a per-axis step that then grows, and keeps the pulling sound going. After arrival, it holds
 * the rotation at zero.
 */
using UnityEngine;

[System.Serializable]
public class bigboy2 : MonoBehaviour {

	public Transform destination;
	public float SPEED;
	public Transform theboy;
	public Transform pullingsound;
	public float xv = 0.01f;
	public float yv = 0.01f;
	public float zv = 0.01f;
	
	public void Update() {
		if (theboy.transform.localScale.x > 6 && !entercage.person2arrivedcage){
			entercage.whichPerson = 2;
			
		if(theboy.transform.position.y > destination.transform.position.y + yv){
			theboy.transform.position -= new Vector3(0, yv, 0);
		} else if(theboy.transform.position.y < destination.transform.position.y - yv){
			theboy.transform.position += new Vector3(0, yv, 0);
		}
		if(theboy.transform.position.x > destination.transform.position.x + xv){
			theboy.transform.position -= new Vector3(xv, 0, 0);
		} else if(theboy.transform.position.x < destination.transform.position.x - xv){
			theboy.transform.position += new Vector3(xv, 0, 0);
		}
		if(theboy.transform.position.z > destination.transform.position.z + zv){
			theboy.transform.position -= new Vector3(0, 0, zv);
		} else if(theboy.transform.position.z < destination.transform.position.z - zv){
			theboy.transform.position += new Vector3(0, 0, zv);
		}
		// The y step grows twice as fast as x and z: after half a second, yv is about 1.01 and xv
		// about 0.51.
		xv+= 1 * Time.deltaTime;
		yv+= 2 * Time.deltaTime;
		zv+= 1 * Time.deltaTime;
		
		if (!pullingsound.audio.isPlaying){
			pullingsound.audio.Play();
		}
		
		}else if(entercage.person2arrivedcage){
			theboy.transform.eulerAngles = new Vector3(0,0,0);
		}
	}
	
	public void Main(){
		destination = GameObject.Find("cage").transform;
		SPEED = 1;
		theboy = GameObject.Find("person2").transform;
		pullingsound = GameObject.Find("pullingsound").transform;
	}
}
