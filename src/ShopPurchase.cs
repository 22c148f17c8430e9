/*
 * Buttons for in-app purchases: Awake sets up the billing helper, and each method passes one fixed
 * product id to it.
 */
using UnityEngine;

public class ShopPurchase : MonoBehaviour 
{
	// Use this for initialization
    void Awake()
    {
        // Each purchase method below relies on this setup.
        GameBillingManagerExample.init();
    }
    public void x2rate_Like()
    {
        GameBillingManagerExample.purchase("pink_ratex2");
    }
    public void x2total_Like()
    {
        GameBillingManagerExample.purchase("total_likex2");
    }
    public void x25gloden_Like()
    {
        GameBillingManagerExample.purchase("gold_handx25");
    }
    public void x5gloden_Like()
    {
        GameBillingManagerExample.purchase("gold_handx5");
    }
    public void direct_Like()
    {
        GameBillingManagerExample.purchase("static_like");
    }
}
