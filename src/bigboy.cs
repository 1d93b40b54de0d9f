/*
 * Drags the object found as person toward the cage once its x scale exceeds 6. Each axis is
 * stepped separately, the steps grow every frame, and a pulling sound loops during the pull. Once
 * entercage reports arrival, it zeroes the rotation and sets here.
 */
using UnityEngine;

[System.Serializable]
public class bigboy : MonoBehaviour {

	public Transform destination;
	public float SPEED;
	public Transform theboy;
	public bool here = false;
	public Transform pullingsound;
	public float xv = 0.01f;
	public float yv = 0.01f;
	public float zv = 0.01f;
	
	public void Update() {
		if (theboy.transform.localScale.x > 6 && !entercage.personarrivedcage){
			entercage.whichPerson = 0;
		
		// An axis moves only while it is farther from the cage than its current step, so it halts
		// within one step of the cage, and that dead band widens as the steps grow.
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
		// Steps grow at their rate per second: at 60 fps, xv goes from 0.01 to about 1.01 after
		// one second, and yv to about 2.01.
		xv+= 1 * Time.deltaTime;
		yv+= 2 * Time.deltaTime;
		zv+= 1 * Time.deltaTime;
		
		if (!pullingsound.audio.isPlaying){
			pullingsound.audio.Play();
		}
		
		}else if(entercage.personarrivedcage){
			theboy.transform.eulerAngles = new Vector3(0,0,0);
			here = true;
		}
	}
	
	public void Main(){
		destination = GameObject.Find("cage").transform;
		SPEED = 1;
		theboy = GameObject.Find("person").transform;
		pullingsound = GameObject.Find("pullingsound").transform;
	}
}
