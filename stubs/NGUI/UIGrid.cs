// Stand-in for NGUI's UIGrid: a container whose children the callers place themselves.
using UnityEngine;

public class UIGrid : MonoBehaviour {
}
