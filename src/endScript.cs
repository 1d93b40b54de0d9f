/*
 * Draws one full-screen button; clicking anywhere loads the scene blackfile.
 */
using UnityEngine;

public class endScript : MonoBehaviour {
public GUIStyle customBox;

public void OnGUI(){
     if(GUI.Button(new Rect (0,0,Screen.width, Screen.height), "", customBox))
        Application.LoadLevel("blackfile");
}
}
