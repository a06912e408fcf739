// The host's part of a stand-in run: starts the player, steps frames, and is the device (mouse, keys)
// and the screen (a text listing of what is shown).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Simulated seconds per frame.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// The largest pointer move in one frame while dragging, in screen pixels.
    /// </summary>
    private const float DragStep = 10f;

    /// <summary>
    /// Seconds that pass after a click, a release or a key, as between two actions of a person.
    /// </summary>
    private const float HumanPause = 0.1f;

    private Vector2 mouse;
    private bool pressed;

    /// <summary>
    /// A fresh start: FirstLoad, which opens the Editor, or with a scene name the managers of FirstLoad
    /// and then that scene.
    /// </summary>
    public static Host Start(string sceneName = null, string dataPath = null)
    {
        EngineHost.Reset();
        EngineHost.SetDataPath(dataPath ?? DefaultDataPath());
        EngineHost.SetLayer(Prefabs.GameGridLayer, "GameGrid");
        EngineHost.SetLayer(Prefabs.DrawingLayer, "Drawing");
        EngineHost.SetLayer(Prefabs.PointerLayer, "Pointer");
        Physics2D.IgnoreLayerCollision(Prefabs.PointerLayer, LayerMask.NameToLayer("Default"));

        bool routed = sceneName == null || sceneName == SceneType.FirstLoad.ToString();
        Scenes.Register(new Prefabs(), routed);
        EngineHost.LoadFirstScene(SceneType.FirstLoad.ToString());
        var host = new Host();
        host.Step();
        if (!routed) SceneControlManager.Instance.LoadSceneAsync(Enum.Parse<SceneType>(sceneName));
        host.Wait(2);
        return host;
    }

    /// <summary>
    /// The data/ folder of the checkout that holds this program, else data/ in the working folder.
    /// </summary>
    public static string DefaultDataPath()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (Directory.Exists(Path.Combine(dir.FullName, "data", "packdata"))) return Path.Combine(dir.FullName, "data");
        }
        return Path.GetFullPath("data");
    }

    public void Step() => EngineHost.Step(FrameTime);

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
    }

    /// <summary>
    /// The n-th active object of that name, counting from 1, or null.
    /// </summary>
    public GameObject Find(string name, int n = 1) => EngineHost.ActiveObjects().Where(g => g.name == name).Skip(n - 1).FirstOrDefault();

    /// <summary>
    /// Pointer-down then click handlers of the object (a Button clicks only while interactable).
    /// </summary>
    public bool Click(string name, int n = 1)
    {
        var target = Find(name, n);
        if (target == null) return false;
        var data = new PointerEventData { position = ScreenRect(target).center };
        foreach (var handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(data);
        foreach (var handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
        Wait(HumanPause);
        return true;
    }

    /// <summary>
    /// Button down at a screen point; the topmost pointer-down handler under it gets the press.
    /// </summary>
    public void Press(float x, float y)
    {
        mouse = new Vector2(x, y);
        pressed = true;
        EngineHost.SetMouse(mouse, true);
        var target = EngineHost.ActiveObjects()
            .Where(g => g.GetComponents<IPointerDownHandler>().Any() && ScreenRect(g).Contains(mouse))
            .LastOrDefault();
        if (target != null)
        {
            foreach (var handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData { position = mouse });
        }
        Step();
    }

    /// <summary>
    /// Moves the pointer to a screen point in small steps, one frame each.
    /// </summary>
    public void Drag(float x, float y)
    {
        var target = new Vector2(x, y);
        int steps = Math.Max(1, (int)Math.Ceiling(Vector2.Distance(mouse, target) / DragStep));
        var start = mouse;
        for (int i = 1; i <= steps; i++)
        {
            mouse = Vector2.Lerp(start, target, (float)i / steps);
            EngineHost.SetMouse(mouse, pressed);
            Step();
        }
    }

    public void Release()
    {
        pressed = false;
        EngineHost.SetMouse(mouse, false);
        Wait(HumanPause);
    }

    public void Key(string key)
    {
        EngineHost.PressKey(Enum.Parse<KeyCode>(key));
        Wait(HumanPause);
    }

    public void Quit() => EngineHost.Quit();

    /// <summary>
    /// A line per active object holding a Text, Button, Image or collider: screen rect, text, button
    /// state, image colour and sprite.
    /// </summary>
    public string Show()
    {
        var text = new StringBuilder();
        foreach (var go in EngineHost.ActiveObjects())
        {
            var label = go.GetComponents<Text>().FirstOrDefault(t => t.enabled);
            var button = go.GetComponents<Button>().FirstOrDefault(b => b.enabled);
            var image = go.GetComponents<Image>().FirstOrDefault(i => i.enabled);
            var collider = go.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
            if (label == null && button == null && image == null && collider == null) continue;
            var r = ScreenRect(go);
            text.Append(string.Format(CultureInfo.InvariantCulture, "{0} [{1:0},{2:0} {3:0}x{4:0}]", go.name, r.x, r.y, r.width, r.height));
            if (label != null) text.Append(" \"" + label.text + "\"");
            if (button != null) text.Append(button.interactable ? " button" : " button(off)");
            if (image != null) text.Append(" image " + image.color + (image.sprite != null ? " " + image.sprite.name : ""));
            if (collider != null) text.Append(" collider");
            text.AppendLine();
        }
        return text.ToString();
    }

    public static Rect ScreenRect(GameObject go)
    {
        Vector2 centre = go.transform.position;
        Vector2 size = go.transform is RectTransform rect ? new Vector2(rect.sizeDelta.x * rect.lossyScale.x, rect.sizeDelta.y * rect.lossyScale.y) : Vector2.zero;
        return new Rect(centre.x - size.x / 2, centre.y - size.y / 2, size.x, size.y);
    }
}
