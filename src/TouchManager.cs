/*
 * Blue touch upgrade priced from the saved blue price list and paid for out of ScoreManager's
 * total, up to level 3.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour 
{
    public ScoreManager scoreManager;
    public int level;
    public double baseLikeRequired;
    public int number;

    void Awake()
    {
        baseLikeRequired = scoreManager.list_PriceBlue[number];
    }
    /// <summary>
    /// The price doubles after every purchase except the last: starting at 100, the three levels
    /// cost 100, 200 and 400, and at level 3 no further upgrade is possible.
    /// </summary>
    public bool Upgrade()
    {
        double curLike = scoreManager.GetLike() - baseLikeRequired;
        print("Total = " + scoreManager.GetLike() + " - " + baseLikeRequired + " = " + curLike);
        if (curLike >=0 && level < 3)
        {
            scoreManager.DecreaseLike(baseLikeRequired);
            if(level !=2)
                baseLikeRequired = baseLikeRequired * 2;
            level++;
            Debug.Log(" upgrade Successfully!" + level);
            return true;
        }
        Debug.Log("Like not enough. ! need more");
        return false;
    }
    public double GetPriceItem()
    {
        return baseLikeRequired;
    }
    
}
