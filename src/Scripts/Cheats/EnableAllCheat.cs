/*
 * When the cheat is activated, pressing F1 sets nine unlock flags on the player (three dragons,
 * food rack, chest, chef, troll, gremlin and gnome) if unlockTabs is set, and enables the shop if
 * unlockShop is set; nothing is locked again here.
 */
using UnityEngine;

public class EnableAllCheat : AbstractCheat {
    public bool unlockTabs = true;
    public bool unlockShop = true;

	void Update () {
        if (Activated && Input.GetKeyDown(KeyCode.F1))
        {					
			if(unlockTabs){
	            Managers.Player.Dragon1Enabled = true;
	            Managers.Player.Dragon2Enabled = true;
	            Managers.Player.Dragon3Enabled = true;
				Managers.Player.FoodRackEnabled = true;
	            Managers.Player.ChestEnabled = true;
	            Managers.Player.ChefEnabled = true;
	            Managers.Player.TrollEnabled = true;
	            Managers.Player.GremlinEnabled = true;
	            Managers.Player.GnomeEnabled = true;
			}
			if(unlockShop){
				Managers.Player.ShopEnabled = true;	
			}
		}
	}
}
