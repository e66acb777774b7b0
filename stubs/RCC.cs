// Stand-in for the Realistic Car Controller asset, which can't be had here: the parts the scripts
// read and switch off. The host sets speed, as the asset's car physics would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { public float speed; }

public class RCC_AICarController : MonoBehaviour { }

public class RCC_AIWaypointsContainer : MonoBehaviour { }
