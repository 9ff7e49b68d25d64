/*
 * Start runs a thirty-pass loop, and the component keeps no state.
 */
using UnityEngine;

public class WarmParticleEmitter : MonoBehaviour
{
	void Start () {
		for(int i = 0; i < 30; i++){
		}
	}
	
	void Update () {
	}
}
