/*
 * Turns the repository's commit count, read through Command from git rev-list --count HEAD, into a
 * build number.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class BuildNumber
{
    private static string svnVersion = string.Empty;

    private static string svnBuildDate = string.Empty;

    public static string GetRevision()
    {
        return Command.ExecuteCommand("git rev-list --count HEAD");

    }

    /// <summary>
    /// Both methods parse the command output the same way: int.TryParse accepts the trailing
    /// newline, so "123\n" gives 123, while empty or unparsable output leaves result at 0.
    /// </summary>
    public static int GetBundleVersionCode()
    {
        GlobalSetting.LoadConfigData();
        int result = 1;
        int.TryParse(GetRevision(), out result);
        return result;
    }

    public static string GetBuildNumber()
    {
        GlobalSetting.LoadConfigData();
        int result = 1;
        int.TryParse(GetRevision(), out result);
        return result.ToString();
    }


    
}
