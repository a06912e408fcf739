using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the example host in its own data folder (a copy of the shipped packs), noting every
/// error and exception the run logs.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly string DataPath;
    public readonly List<string> Errors = new List<string>();
    public readonly List<string> Log = new List<string>();
    public Host Host;

    public Play(string scene = "Lobby", string dataPath = null)
    {
        DataPath = dataPath ?? NewDataFolder();
        Application.logMessageReceived += OnLog;
        Start(scene);
    }

    /// <summary>
    /// A fresh start of the program: what a new process would have.
    /// </summary>
    public void Start(string scene)
    {
        GameMain.IsEditMode = false;
        TileInspector.Focus = null;
        Host = Host.Start(scene, DataPath);
    }

    public static string NewDataFolder()
    {
        string path = Path.Combine(Path.GetTempPath(), "dots-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(path, "packdata"));
        foreach (var file in Directory.GetFiles(Path.Combine(Host.DefaultDataPath(), "packdata")))
            File.Copy(file, Path.Combine(path, "packdata", Path.GetFileName(file)));
        return path;
    }

    private void OnLog(string text, string stack, LogType type)
    {
        Log.Add(text);
        if (type == LogType.Error || type == LogType.Exception) Errors.Add(text);
    }

    public string Text(string name, int n = 1) => Host.Find(name, n).GetComponent<Text>().text;

    public int Count(string name) => EngineHost.ActiveObjects().Count(g => g.name == name);

    public bool Shown(string name) => Host.Find(name) != null;

    /// <summary>
    /// The body sprite of the n-th stage button: LOCKED, CLEARED or NEXT.
    /// </summary>
    public string StageState(int n) => Host.Find("StageItem", n).GetComponent<Image>().sprite.name;

    public void OpenPack(int pack)
    {
        if (Shown("Start")) Host.Click("Start");
        Host.Click("PackItem", pack);
    }

    public void OpenLevel(int pack, int level)
    {
        OpenPack(pack);
        Host.Click("StageItem", level);
        Host.Wait(2);
    }

    /// <summary>
    /// Screen point of a cell of a 5x5 level.
    /// </summary>
    public static Vector2 Cell(int row, int col) => new Vector2(74 + 98 * col, 676 - 98 * row);

    /// <summary>
    /// Presses on the first cell, drags through the others and releases.
    /// </summary>
    public void Line(params (int row, int col)[] cells)
    {
        Host.Press(Cell(cells[0].row, cells[0].col).x, Cell(cells[0].row, cells[0].col).y);
        foreach (var (row, col) in cells.Skip(1)) Host.Drag(Cell(row, col).x, Cell(row, col).y);
        Host.Release();
    }

    /// <summary>
    /// Draws every pair of the level being played along its hint path.
    /// </summary>
    public void Solve()
    {
        foreach (var hint in GameDataLoader.Instance.GetCurrentStage().HintList)
        {
            Host.Press(270 + hint.xArr[0] / 2, 480 + hint.yArr[0] / 2);
            for (int i = 1; i < hint.xArr.Count; i++) Host.Drag(270 + hint.xArr[i] / 2, 480 + hint.yArr[i] / 2);
            Host.Release();
        }
        Host.Wait(2);
    }

    public int Lines => EngineHost.ActiveObjects().Count(g => g.name == "Drawing(Clone)");

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        EngineHost.Reset();
        Directory.Delete(DataPath, true);
    }
}
