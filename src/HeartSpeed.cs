/*
 * A buyable item whose price and level are seeded from the ScoreManager orange lists at index
 * number. Each upgrade spends likes and raises the price by 30 percent.
 */
using UnityEngine;

public class HeartSpeed : MonoBehaviour {
	
	public ScoreManager scoreManager;
	public int			level;
	public int			number;
	public double		baseLikeRequired;
	public double 		baseHeartSpeed;

	void Awake() {
		// number must be a valid index into both orange lists, or Awake throws.
		baseLikeRequired = scoreManager.list_PriceOrange[number];
		level = scoreManager.list_itemLvOrange[number];
			}

	public bool Upgrade() {
		
		double total = scoreManager.GetLike() - baseLikeRequired;

		print("Total = "+scoreManager.GetLike()+" - "+baseLikeRequired+" = "+total);

		if(total >= 0) {
			
			scoreManager.DecreaseLike(baseLikeRequired);
			
			// Price grows geometrically, for example 100, then 130, then 169.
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
	/// Returns the inspector value unchanged; level does not scale it here.
	/// </summary>
	public double GetHeartSpeed() {
		return baseHeartSpeed;
	}
	
}
