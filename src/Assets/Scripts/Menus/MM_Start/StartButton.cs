using UnityEngine;

/// <summary>
/// A button that starts the game when clicked.
/// </summary>
public class StartButton : MonoBehaviour
{
    /// <summary>
    /// A function called when this button has been clicked.
    /// </summary>
	public void OnClick()
    {
        // Goes to the Map scene when InCave1 is set, and otherwise to the intro cinematic. These
        // scene names must match the scenes in the build.
        if (SaveDataContainer.Instance.InCave1)
        {
            LaunchMap();
        }
        else
        {
            LaunchIntro();
        }
    }

    /// <summary>
    /// Launches the Map level.
    /// </summary>
    private void LaunchMap()
    {
        Application.LoadLevel("Map");
    }

    private void LaunchIntro()
    {
        Application.LoadLevel("Cinematics_Intro");
    }
}
