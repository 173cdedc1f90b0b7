/*
 * When the cheat is activated, pressing F4 adds essencesToAdd to the player's essences.
 */
using UnityEngine;

public class AddEssencesCheat : AbstractCheat
{
    public int essencesToAdd = 10;

    void Update()
    {
        if (Activated && Input.GetKeyDown(KeyCode.F4))
        {
            Managers.Player.Essences += essencesToAdd;
        }
    }
}
