using UnityEngine;

public class UpdateLocalizationCheat : AbstractCheat {

	void Update () {
        if (Activated && Input.GetKeyDown(KeyCode.F6))
        {
            LocalizedString[] texts = (LocalizedString[])FindObjectsOfType(typeof(LocalizedString));
            foreach (LocalizedString text in texts)
            {
            }
        }
	}
}
