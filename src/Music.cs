/*
 * Holds an inspector-assigned array of audio clips for other components.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    public AudioClip[] music;
}
