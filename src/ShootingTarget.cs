using UnityEngine;
using System.Collections;

/// <summary>
/// A pop-up target that rises when the vehicle is more than 20 units away and falls when it comes
/// closer or is hit.
/// </summary>
public class ShootingTarget : MonoBehaviour 
{
    [SerializeField]
    GameObject _hitBlast;

    [SerializeField]
    Transform _textTarget;

    bool _rising;
    bool _falling;
    float _xRot;
    Vector3 _rotation;
    Transform _transformCache;
    ShootingRangeMode _srm;

    private float _oscillator;
    private Vector3 _initialPos;
    [SerializeField]
    private float _movementRange;
    [SerializeField]
    private float _movementSpeed;

    private bool _activated = true;
    /// <summary>
    /// Setting Rising true clears Falling, and Falling likewise clears Rising, so both are never
    /// true together.
    /// </summary>
    public bool Rising
    {
        get
        {
            return _rising;
        }
        set
        {
            _rising = value;
            if (value) _falling = false;
        }
    }

    public bool Falling
    {
        get
        {
            return _falling;
        }
        set
        {
            _falling = value;
            if (value) _rising = false;
        }
    }

	private void Awake () 
    {
        // Needs an object named SinglePlayerManager carrying ShootingRangeMode in the scene at
        // Awake.
        _srm = GameObject.Find("SinglePlayerManager").GetComponent<ShootingRangeMode>();
	    _transformCache = transform;
	    _rotation = _transformCache.rotation.eulerAngles;
	    _initialPos = _transformCache.position;
        _rising = true;
	    StartCoroutine(ProximityCheck());
	    Debug.Log( "<b>TARGET ROTATION: " + _rotation );
	}

    public void Reset()
    {
        // A hit ended the proximity check: it starts again once the flag is set.
        bool checkEnded = !_activated;
        _activated = true;
        if (checkEnded) StartCoroutine(ProximityCheck());
        _hitBlast.SetActive(false);
        Rising = true;
        _oscillator = 0f;
        _transformCache.position = _initialPos;
    }

	// Update is called once per frame
	void Update () 
    {
	    if (_movementRange > 0f)
	    {
            // Translate moves by a sine-scaled step scaled by the frame time, so the target sways
            // beside its start within a range set by _movementRange and _movementSpeed.
            _transformCache.Translate(Vector3.left * _movementRange * Mathf.Sin(_oscillator) * _movementSpeed * Time.deltaTime);
            _oscillator += Time.deltaTime;
	    }
	    if (Rising)
	    {
	        _rotation.x = Mathf.Lerp( _rotation.x, 0, Time.deltaTime * 30);
               if (_rotation.x >= -1f)
               {
	                    _rotation.x = 0;
	                    Rising = false;
	                    _activated = true;
	                }
	    }

	    if(Falling)
	    {
                _rotation.x = Mathf.Lerp( _rotation.x, -90, Time.deltaTime * 30 );
                if( _rotation.x <= -89f)
                {
                    _rotation.x = -90;
                    Falling = false;
                }
	    }

        _transformCache.rotation = Quaternion.Lerp(_transformCache.rotation, Quaternion.Euler(_rotation), 1);
	}

	public void TargetHit( int targetValue, string message )
	{
	    // A target already hit scores nothing until it is reset.
	    if (!_activated) return;
	    _activated = false;
        _hitBlast.SetActive(true);
        Falling = true;

	    // Moving targets score double, e.g. a 10-point target gives 20.
	    if (_movementSpeed == 0)
	    {
            _srm.TargetHit(targetValue, _textTarget, message);
	    }
        else
	    {
            _srm.TargetHit(targetValue * 2,_textTarget, message);
	    }


	}

	public IEnumerator ProximityCheck()
	{
	    // The loop ends once a hit clears _activated; Reset sets the flag again and restarts this
	    // coroutine.
	    while (_activated)
	    {
	        yield return new WaitForSeconds(0.1f);
	        if (Vector3.Distance(_srm._spManager.vehicle.transform.position, _transformCache.position) > 20 && _activated)
	        {
	            Rising = true;
	        }
            else
	        {
	            Falling = true;
	        }
	    }
	}
}
