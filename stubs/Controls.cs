// Stand-ins for the touch-control kit's TouchController and the player's InputControl: components
// that the scripts only switch on and off. Neither is the original code.
using UnityEngine;

public class TouchController : MonoBehaviour {
}

public class InputControl : MonoBehaviour {
}
