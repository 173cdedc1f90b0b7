/*
 * When the cheat is activated, pressing F2 adds moneyToAdd to the player's money in one step.
 */
using UnityEngine;

public class AddMoneyCheat : AbstractCheat
{
    public int moneyToAdd = 100;

    void Update()
    {
        if (Activated && Input.GetKeyDown(KeyCode.F2))
        {
            Managers.Player.Money += moneyToAdd;

        }
    }
}
