/*
 * Exposes, read-only, the scene objects assigned to its public fields in the inspector. It also
 * forwards to the GetInstance methods of four singleton managers, so callers get whatever those
 * lookups return. The properties add no checks of their own, and the public fields can still be
 * written directly.
 */
using UnityEngine;

/// The cave's managers and the scene objects that the scripts look for.
public class ObjectManager : MonoBehaviour
{
    public GameObject moneyTopPanel;
    public GameObject cave;
    public GameObject escapeMenu;
    public GameObject chestProgresses;
    public GameObject jeweleryGems;
    // the cave's chef, none until one is bought
    public GameObject chef;

    public ChestManager ChestManager { get { return ChestManager.GetInstance(); } }
    public CaveGameManager CaveGameManager { get { return CaveGameManager.GetInstance(); } }
    public EditManager EditManager { get { return EditManager.GetInstance(); } }
    public BuyingManager BuyingManager { get { return BuyingManager.GetInstance(); } }

    public GameObject MoneyTopPanel { get { return moneyTopPanel; } }
    public GameObject Cave { get { return cave; } }
    public GameObject EscapeMenu { get { return escapeMenu; } }
    public GameObject ChestProgresses { get { return chestProgresses; } }
    public GameObject JeweleryGems { get { return jeweleryGems; } }
    public GameObject Chef { get { return chef; } }
}
