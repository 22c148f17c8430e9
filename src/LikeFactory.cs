/*
 * A like-producing item priced from list_PricePink. Each upgrade spends likes, raises the price 30
 * percent and adds one level, and output scales with level.
 */
using UnityEngine;

public class LikeFactory : MonoBehaviour {

	public ScoreManager scoreManager;
	public int			level;
	public double		baseLikeRequired;
	public double 		baseLikePerSec;
	public int 			number;

	void Awake() {
		// Only the price is seeded here; level keeps its inspector value.
		baseLikeRequired = scoreManager.list_PricePink[number];
	}
	
	public bool Upgrade() {
		
		double total = scoreManager.GetLike() - baseLikeRequired;

		print("Total = "+scoreManager.GetLike()+" - "+baseLikeRequired+" = "+total);

		if(total >= 0) {
			
			scoreManager.DecreaseLike(baseLikeRequired);
			
			baseLikeRequired = baseLikeRequired * 1.3;
			
			level++;
			
			Debug.Log(" upgrade Successfully!");
			return true;
		}else {
			Debug.Log("Like not enough. ! need more");
			return false;
		}
	}
	
	public double GetPriceItem() {
				
		return baseLikeRequired;
	}

	/// <summary>
	/// Linear in level: 0.5 per second at level 4 gives 2, and level 0 gives 0.
	/// </summary>
	public double GetLikePerSec() {
		
		return baseLikePerSec * level;
	}
}
