/*
 * Spinning pickup: when an enemy car's front collider enters it, it sets the stunt target's
 * temporary score multiplier to BounusAmount, plays a coin sound and deactivates itself so it
 * fires only once.
 */
using UnityEngine;

public class BonusPoints : MonoBehaviour {

    [SerializeField]
    private BoxCollider boxCollider;
    public SoloStuntMode GameMode;
    [SerializeField]
    private float BounusAmount = 5.0f;
	// Use this for initialization
	void Start ()
    {
        GameMode = SinglePlayerManager.Instance.stuntMode;
	}
	
    void OnTriggerEnter(Collider trigger)
    {
        // Only a collider named frontcol counts, and the EnemyCar tag is checked two levels above
        // it, on its grandparent object.
        if (trigger.name != "frontcol")
            return;
        if (trigger.transform.parent.transform.parent.gameObject.tag != "EnemyCar")
            return;

        GameMode.targetScript.tempScoreMultiplier = BounusAmount;
        SoundManager.PlayOnce( Camera.main.GetComponent<AudioSource>(), "CoinSound"  );
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () 
    {
	    if (ControlScript.graphicsLevel == 0)
	    {
	        transform.Rotate(Vector3.forward * 100.0f * Time.deltaTime);
	    }
        else
	    {
            transform.Rotate(Vector3.up*100.0f*Time.deltaTime);
	    }
	}
}
