// Stand-in for NGUI's UIRoot: marks the top of an NGUI hierarchy.
using UnityEngine;

public class UIRoot : MonoBehaviour {
}
