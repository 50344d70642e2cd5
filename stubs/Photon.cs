// Stand-in for Photon's networking components (a game server's client, not rebuilt): the solo
// game only removes them from a car.
using UnityEngine;

public class PhotonView : MonoBehaviour { }

public class PhotonTransformView : MonoBehaviour { }

public class PhotonRigidbodyView : MonoBehaviour { }
