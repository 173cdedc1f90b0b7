using System.IO;

public static class GameUtils
{
    // Deletes a profile with all its saved data.
    public static void DeleteProfile(string name)
    {
        string folder = SaveGameMaster.GetProfileFolder(name);
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
    }
}
