/*
 * When particles from this object hit any of eight people found by name, grows that person and
 * plays this object's sound.
 */
using UnityEngine;

public class particlecollide : MonoBehaviour {
public Transform nextPerson;
public Transform nextPerson1;
public Transform nextPerson2;
public Transform nextPerson3;
public Transform nextPerson4;
public Transform nextPerson5;
public Transform nextPerson6;
public Transform nextPerson7;

public void OnParticleCollision (GameObject other) {
// Stays null for anything but the eight people, so hits on other objects do nothing.
GameObject person = null;
if(other.gameObject == nextPerson.gameObject||other.gameObject == nextPerson1.gameObject||
other.gameObject == nextPerson2.gameObject||other.gameObject == nextPerson3.gameObject||
other.gameObject == nextPerson4.gameObject||other.gameObject == nextPerson5.gameObject||
other.gameObject == nextPerson6.gameObject||other.gameObject == nextPerson7.gameObject
)
person = other.gameObject;
if(person){
    // Each particle collision message adds 0.01 to every axis while x is below 6.1. Starting from
    // 1, about 500 hits take x past 6, the pull threshold in the bigboy scripts.
    if(person.transform.localScale.x < 6.1f){
        person.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
   // Checked first so rapid hits do not restart the clip.
   if(!this.audio.isPlaying){
      this.audio.Play();
      }
    }
}
}

/// <summary>
/// Fills the eight fields by scene name.
/// </summary>
public void Main () {
    nextPerson = GameObject.Find("person").transform;
    nextPerson1 = GameObject.Find("person1").transform;
    nextPerson2 = GameObject.Find("person2").transform;
    nextPerson3 = GameObject.Find("person3").transform;
    nextPerson4 = GameObject.Find("person4").transform;
    nextPerson5 = GameObject.Find("person5").transform;
    nextPerson6 = GameObject.Find("person6").transform;
    nextPerson7 = GameObject.Find("person7").transform;
}
}
