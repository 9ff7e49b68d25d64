/*
 * Plain data holder for a friend's name and state.
 */
using UnityEngine;

public class FriendInfo
{	
	public string name;
    public string state;

    public FriendInfo() {

    }
}
