/*
 * When the cheat is activated, pressing F3 spawns nine gem prefabs for each chapter flag that is
 * set. Each gem goes into a cave chest that is not yet full. Each gem has its pickup and its own
 * animation turned off, plays a scale-down animation and is parented under its chest, and the
 * chest decides whether the gem stays visible. After all gems of the keypress are placed, the
 * chest progress displays are refreshed once.
 */
using UnityEngine;

public class AddGemsCheat : AbstractCheat
{
    public GameObject gem1A, gem1B, gem1C, gem2A, gem2B, gem2C, gem3A, gem3B, gem3C;
    /// <summary>
    /// Each chapter flag selects the nine prefab fields declared just before it; only chapter1 is
    /// on by default.
    /// </summary>
    public bool chapter1 = true;
    public GameObject gem4A, gem4B, gem4C, gem5A, gem5B, gem5C, gem6A, gem6B, gem6C;
    public bool chapter2 = false;
    public GameObject gem7A, gem7B, gem7C, gem8A, gem8B, gem8C, gem9A, gem9B, gem9C;
    public bool chapter3 = false;
    public GameObject gem10A, gem10B, gem10C, gem11A, gem11B, gem11C, gem12A, gem12B, gem12C;
    public bool chapter4 = false;

	void Update () {
        if (Activated && Input.GetKeyDown(KeyCode.F3))
        {
            if (chapter1)
            {
                AddGem(gem1A);
                AddGem(gem1B);
                AddGem(gem1C);
                AddGem(gem2A);
                AddGem(gem2B);
                AddGem(gem2C);
                AddGem(gem3A);
                AddGem(gem3B);
                AddGem(gem3C);
            }
				
			if (chapter2){
	            AddGem(gem4A);
	            AddGem(gem4B);
	            AddGem(gem4C);
	            AddGem(gem5A);
	            AddGem(gem5B);
	            AddGem(gem5C);
	            AddGem(gem6A);
	            AddGem(gem6B);
	            AddGem(gem6C);
			}
						
			if (chapter3){
	            AddGem(gem7A);
	            AddGem(gem7B);
	            AddGem(gem7C);
	            AddGem(gem8A);
	            AddGem(gem8B);
	            AddGem(gem8C);
	            AddGem(gem9A);
	            AddGem(gem9B);
	            AddGem(gem9C);
			}
						
			if (chapter4){
	            AddGem(gem10A);
	            AddGem(gem10B);
	            AddGem(gem10C);
	            AddGem(gem11A);
	            AddGem(gem11B);
	            AddGem(gem11C);
	            AddGem(gem12A);
	            AddGem(gem12B);
	            AddGem(gem12C);
			}
            // Runs once after every enabled chapter has been handled, so the progress shown
            // includes all gems added by this keypress.
            ChestProgressScript.RefreshAllChestProgresses();
        }
	}

    private void AddGem(GameObject gemPrefab)
    {
        // The chest is looked up again for every gem; when none is returned, that gem is skipped
        // without spawning anything.
        GameObject gemChest = Managers.Objects.ChestManager.GetNotFullCaveChest();
        if (gemChest != null)
        {
            GameObject gem = (GameObject)Instantiate(gemPrefab);
            Vector3 pos = gemChest.GetComponent<Area>().GetRandomPositionFromArea();
            gem.transform.position = pos;

            gem.gameObject.GetComponent<GemPickUp>().enabled = false;
            gem.gameObject.GetComponent<GemScript>().DisableAnimation(1);
            gem.animation.Play("gemScaleDown");

            // The chest, not this cheat, decides whether the new gem is shown; otherwise only its
            // renderer is turned off and the gem is still parented.
            if (!gemChest.GetComponent<Chest>().ShouldBeNextGemDisplayed())
            {
                gem.gameObject.GetComponent<GemScript>().DisableRenderer(0);
            }

            gem.gameObject.transform.parent = gemChest.transform;
        }
    }
}
