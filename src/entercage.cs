/*
 * Tracks which of eight people have entered the cage trigger, using static flags that bigboy7 also
 * reads. When a person enters, it is marked, made a child of the cage, and one parent voice clip
 * plays if the player and the other parent clips are quiet. Update waits for all eight flags, then
 * plays the end sound and spawns the end button once. Escape quits at any time.
 */
using UnityEngine;

public class entercage : MonoBehaviour {
/// <summary>
/// These flags are static, so they keep their values across scene loads. They are shared by every
/// entercage instance and read by the bigboy scripts.
/// </summary>
public static bool personarrivedcage = false;
public static bool person1arrivedcage = false;
public static bool person2arrivedcage = false;
public static bool person3arrivedcage = false;
public static bool person4arrivedcage = false;
public static bool person5arrivedcage = false;
public static bool person6arrivedcage = false;
public static bool person7arrivedcage = false;
/// <summary>
/// Matched against the entering collider's object in OnTriggerEnter; person maps to parent1,
/// person1 to parent2, and so on.
/// </summary>
public Transform person;
public Transform person1;
public Transform person2;
public Transform person3;
public Transform person4;
public Transform person5;
public Transform person6;
public Transform person7;
/// <summary>
/// Audio sources for the per-person voice clips; whether they are playing also gates the end sound.
/// </summary>
public Transform parent1;
public Transform parent2;
public Transform parent3;
public Transform parent4;
public Transform parent5;
public Transform parent6;
public Transform parent7;
/// <summary>
/// While its audio is playing, no parent clip can start.
/// </summary>
public Transform player;
public Transform newButton;
public Transform endsounds;
/// <summary>
/// Private and never cleared, so it also records that the button exists.
/// </summary>
Transform endButton;
/// <summary>
/// Written by bigboy7 as 7; not read anywhere in this class.
/// </summary>
public static int whichPerson = 10;

public void Update(){
  // GetKey is true on every frame the key is held, so quitting does not wait for a fresh press.
  if (Input.GetKey ("escape")) {
    Application.Quit();
    }
    // Nothing in these classes sets a flag back to false, so once all eight are true this holds on
    // every later frame.
    if(personarrivedcage == true && person1arrivedcage == true && person2arrivedcage == true
       && person3arrivedcage == true && person4arrivedcage == true && person5arrivedcage == true
       && person6arrivedcage == true && person7arrivedcage == true){
       // Restarting whenever it finishes makes the end sound loop, but only in gaps when no parent
       // clip is playing.
       if(!endsounds.audio.isPlaying && !parent1.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
       endsounds.audio.Play();
        }
         // The button is made once, on the first frame that everyone is caged.
         if(endButton == null){
         // The clone takes the cage's position and rotation.
         endButton = (Transform)Instantiate(newButton, transform.position, transform.rotation);
         }
}
}
/// <summary>
/// The else-if chain handles at most one person per call, and each arrived flag makes a repeat
/// entry by that person do nothing.
/// </summary>
public void OnTriggerEnter (Collider other) {
	if (other.gameObject == person.gameObject && personarrivedcage == false) {
	    personarrivedcage = true;
		// Parenting makes the person follow the cage's transform from now on.
		person.parent = transform;
		// If any of these is playing, the clip is skipped rather than queued, so that person's
		// voice may never play.
		if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
		parent1.audio.Play();
		}
	} else if(other.gameObject == person1.gameObject && person1arrivedcage == false){
	person1arrivedcage = true;
	person1.parent = transform;
	if(!player.audio.isPlaying && !parent1.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
		parent2.audio.Play();
		}
	}
	else if(other.gameObject == person2.gameObject && person2arrivedcage == false){
	person2arrivedcage = true;
	person2.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent1.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
		parent3.audio.Play();
		}
	}
	else if(other.gameObject == person3.gameObject && person3arrivedcage == false){
	person3arrivedcage = true;
	person3.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent1.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
		parent4.audio.Play();
		}
	}
	else if(other.gameObject == person4.gameObject && person4arrivedcage == false){
	person4arrivedcage = true;
	person4.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent1.audio.isPlaying && !parent6.audio.isPlaying && !parent7.audio.isPlaying){
		parent5.audio.Play();
		}
	}
	else if(other.gameObject == person5.gameObject && person5arrivedcage == false){
	person5arrivedcage = true;
	person5.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent1.audio.isPlaying && !parent7.audio.isPlaying){
		parent6.audio.Play();
		}
	}
	else if(other.gameObject == person6.gameObject && person6arrivedcage == false){
	person6arrivedcage = true;
	person6.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent1.audio.isPlaying){
		parent7.audio.Play();
		}
	}
	else if(other.gameObject == person7.gameObject && person7arrivedcage == false){
	// Setting this flag ends bigboy7's pull and switches it to zeroing person7's rotation.
	person7arrivedcage = true;
	person7.parent = transform;
	if(!player.audio.isPlaying && !parent2.audio.isPlaying && !parent3.audio.isPlaying && !parent4.audio.isPlaying && !parent5.audio.isPlaying && !parent6.audio.isPlaying && !parent1.audio.isPlaying){
		parent7.audio.Play();
		}
	}
}

/// <summary>
/// Hides the cursor, then looks up every referenced object by name; a missing name makes the
/// .transform access throw.
/// </summary>
public void Main () {
    Screen.showCursor = false;
    parent1 = GameObject.Find("parent1").transform;
    parent2 = GameObject.Find("parent2").transform;
    parent3 = GameObject.Find("parent3").transform;
    parent4 = GameObject.Find("parent4").transform;
    parent5 = GameObject.Find("parent5").transform;
    parent6 = GameObject.Find("parent6").transform;
    parent7 = GameObject.Find("parent7").transform;
    player = GameObject.Find("player").transform;
    endsounds = GameObject.Find("endsound").transform;
    person = GameObject.Find("person").transform;
    person1 = GameObject.Find("person1").transform;
    person2 = GameObject.Find("person2").transform;
    person3 = GameObject.Find("person3").transform;
    person4 = GameObject.Find("person4").transform;
    person5 = GameObject.Find("person5").transform;
    person6 = GameObject.Find("person6").transform;
    person7 = GameObject.Find("person7").transform;
    }
}
