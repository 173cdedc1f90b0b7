/*
 * Maps profile names to folders and remembers the active one in a text file. GetProfiles lists the
 * folder names. GetActiveProfile accepts the stored name only if it exactly matches one of those
 * names, and otherwise falls back to the first. SetActiveProfile creates the profiles folder
 * first, so the file can be written before any profile exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// The player profiles: a folder each, under Application.persistentDataPath/Profiles; the active one's name is kept
/// in Profiles/active.txt.
public static class SaveGameMaster
{
    private static string ProfilesFolder
    {
        get { return Path.Combine(Application.persistentDataPath, "Profiles"); }
    }

    private static string ActiveProfileFile
    {
        get { return Path.Combine(ProfilesFolder, "active.txt"); }
    }

    public static string GetProfileFolder(string profile)
    {
        return Path.Combine(ProfilesFolder, profile);
    }

    public static string[] GetProfiles()
    {
        List<string> profiles = new List<string>();
        if (Directory.Exists(ProfilesFolder))
        {
            foreach (string folder in Directory.GetDirectories(ProfilesFolder))
                profiles.Add(Path.GetFileName(folder));
        }
        // Ordinal order compares character codes, so "Zed" sorts before "ann"; the fallback in
        // GetActiveProfile is the first name in this order.
        profiles.Sort(StringComparer.Ordinal);
        return profiles.ToArray();
    }

    public static int GetProfileCount()
    {
        return GetProfiles().Length;
    }

    public static void CreateProfile(string name)
    {
        // CreateDirectory does nothing when the folder already exists, so creating a profile twice
        // keeps its data.
        Directory.CreateDirectory(GetProfileFolder(name));
    }

    // The profile chosen last, or the first one if that one is gone; null when there is none.
    public static string GetActiveProfile()
    {
        string[] profiles = GetProfiles();
        if (File.Exists(ActiveProfileFile))
        {
            string active = File.ReadAllText(ActiveProfileFile);
            if (Array.IndexOf(profiles, active) >= 0)
                return active;
        }
        return profiles.Length > 0 ? profiles[0] : null;
    }

    public static void SetActiveProfile(string name)
    {
        Directory.CreateDirectory(ProfilesFolder);
        File.WriteAllText(ActiveProfileFile, name);
    }
}
