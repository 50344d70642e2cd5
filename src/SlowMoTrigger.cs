/*
 * Stunt trigger that fixes the camera at a set viewpoint, drops the time scale to 0.2 and eases it
 * back up; after two seconds of scaled time it restores normal speed and camera control.
 */
using UnityEngine;

public class SlowMoTrigger : MonoBehaviour {

    public Transform mainCam;
    CameraScript camScript;
    public Transform camTarget;

    bool stuntActive = false;
    float stuntTimer = 2.0f;
    float stuntTimerMax = 2.0f;
	// Use this for initialization
	void Start () 
    {
	    stuntTimer = stuntTimerMax;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (stuntActive)
	    {
            if (stuntTimer < stuntTimerMax)
	        {
                stuntTimer += Time.deltaTime;
                // Time.deltaTime is scaled, so the timer and the speed-up both run in game time:
                // the scale rises by a quarter of the timer's total, from 0.2 to about 0.7, and
                // then snaps to 1.
                Time.timeScale += Time.deltaTime/4;
	        }
            else
	        {
                stuntActive = false;
                stuntTimer = stuntTimerMax;
                Time.timeScale = 1.0f;
                camScript = mainCam.GetComponent<CameraScript>();
                camScript.enabled = true;

	        }
	    }

	}

    void OnTriggerEnter(Collider otherCollider)
    {
        if (otherCollider.name != "frontcol")
            return; 
        // In multiplayer only the player's car counts; in single player any frontcol collider
        // does.
        if(otherCollider.gameObject.transform.parent.transform.parent.gameObject.tag != "PlayerCar" && ControlScript.Instance.multiPlayer)
            return;

        camScript = mainCam.GetComponent<CameraScript>();
        camScript.enabled = false;
        mainCam.position = camTarget.position;
        mainCam.rotation = camTarget.rotation;
        stuntTimer = 0.0f;
        stuntActive = true;
        Time.timeScale = 0.2f;
        if (ControlScript.Instance.multiPlayer)
            AchievementTriggerManager.Instance.HitTrigger("Look Ma’, No Hands!");
    }

}
