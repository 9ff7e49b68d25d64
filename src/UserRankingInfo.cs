/*
 * Plain data holder for a user's rank, division and league.
 */
using UnityEngine;

public class UserRankingInfo
{	
	public string rank;
	public string division;
	public string league;

	public UserRankingInfo() {
		
	}
}
