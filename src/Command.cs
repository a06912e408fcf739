/*
 * Runs a shell command through cmd /c and returns what it printed to standard output.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Command : MonoBehaviour
{
    /// <summary>
    /// Waits for the process to exit before reading both streams. Standard error is only logged.
    /// Any exception, such as cmd not being found, is logged and yields an empty string.
    /// </summary>
    public static string ExecuteCommand(string command)
    {
        try
        {
            Debug.Log("Running command: " + command);
            var info = new ProcessStartInfo("cmd", "/c " + command);
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using var process = new Process { StartInfo = info };
            process.Start();
            process.WaitForExit();
            string result = process.StandardOutput.ReadToEnd();
            string error = process.StandardError.ReadToEnd();
            Debug.Log(result + "\n" + error);
            return result;
        }
        catch (Exception e)
        {
            Debug.Log("Got exception: " + e.Message);
        }

        return "";
    }
}
