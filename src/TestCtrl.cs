/*
 * Test controller that logs the time elapsed since the stored first-launch date, and draws an
 * immediate-mode button that calls FBMng.Instance.PostPhoto.
 */
using System;
using UnityEngine;

public class TestCtrl : MonoBehaviour {
    MyUnit myUnit;

    // Use this for initialization
    void Start() {
    	// Parses the same PlayerPrefs ticks as InfoMng; a missing key gives "0", so the logged
    	// span runs back to year 1.
    	long ticks = long.Parse(PlayerPrefs.GetString(C.PP_FIRST_DATE, "0"));
    	DateTime startDate = new DateTime(ticks);
        TimeSpan span = DateTime.Now - startDate;
        Debug.Log(span);
    }

    // Update is called once per frame
    void Update(){
        if (Input.GetMouseButtonDown(0)) {
        }
    }

    void OnGUI() {
        if (GUILayout.Button("TakePhoto")) {
            FBMng.Instance.PostPhoto();
        }
    }
}
