/*
 * When activated, F6 rereads the language file from disk and reapplies it to every active
 * LocalizedString, so edited texts show at once.
 */
using UnityEngine;

public class UpdateLocalizationCheat : AbstractCheat {

	void Update () {
        if (Activated && Input.GetKeyDown(KeyCode.F6))
        {
            Languages.Instance.Load();
            LocalizedString[] texts = (LocalizedString[])FindObjectsOfType(typeof(LocalizedString));
            foreach (LocalizedString text in texts)
            {
                text.Localize();
            }
        }
	}
}
