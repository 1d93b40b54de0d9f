/*
 * Pulls person7 toward the cage each frame once its scale passes 6, using steps that grow over
 * time and a looping pull sound. After entercage marks it caged, its rotation is zeroed every
 * frame.
 */
using UnityEngine;

public class bigboy7 : MonoBehaviour {
public Transform destination; // defines the destination
public float SPEED;
public Transform theboy;
public Transform pullingsound;
/// <summary>
/// Per-axis step size and dead zone: an axis moves only while the person is more than one step away
/// from the target on that axis.
/// </summary>
public float xv = 0.01f;
public float yv = 0.01f;
public float zv = 0.01f;

public void Update(){
    if(theboy.transform.localScale.x > 6 && entercage.person7arrivedcage == false){ // checks if the person is big enough
    entercage.whichPerson = 7;
        if(theboy.transform.position.y > destination.transform.position.y+yv){
            theboy.transform.position -= new Vector3(0, yv, 0);
        } 
        else if(theboy.transform.position.y < destination.transform.position.y-yv){
        theboy.transform.position += new Vector3(0, yv, 0);
        }
        if(theboy.transform.position.x > destination.transform.position.x+xv){
            theboy.transform.position -= new Vector3(xv, 0, 0);
        }
        else if(theboy.transform.position.x < destination.transform.position.x-xv){
        theboy.transform.position += new Vector3(xv, 0, 0);
        }
        if(theboy.transform.position.z > destination.transform.position.z+zv){
            theboy.transform.position -= new Vector3(0, 0, zv);
        } 
        else if(theboy.transform.position.z < destination.transform.position.z-zv){
        theboy.transform.position += new Vector3(0, 0, zv);
        }
        // The steps grow every frame, and y grows at twice the rate. With yv at 0.01 and 60 frames
        // of 1/60 s, yv reaches about 2.01 after one second.
        xv = xv + 1 * Time.deltaTime;
        yv = yv + 2 * Time.deltaTime;
        zv = zv + 1 * Time.deltaTime;
     // Restarts the sound whenever it ends while the pull is still going.
     if(!pullingsound.audio.isPlaying){
      pullingsound.audio.Play();
      }     
   }
   
else if(entercage.person7arrivedcage == true){
theboy.transform.eulerAngles = new Vector3(0,0,0);
}
}

public void Main () {
    destination = GameObject.Find("cage").transform;
    SPEED = 1;
    theboy = GameObject.Find("person7").transform;
    pullingsound = GameObject.Find("pullingsound").transform;
    }
}
