// The host's part of a stand-in run: the prefabs the scenes reference, built as assets with blank
// placeholder sprites and clips.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Widgets;

/// <summary>
/// Builds every prefab the scenes use once, in the constructor; the scenes take components from
/// these objects rather than building their own.
/// </summary>
public class Prefabs
{
    /// <summary>
    /// These are Unity layer indices, valid from 0 to 31. Dots and obstacles share GameGridLayer,
    /// and the game scene's pointer sits alone on PointerLayer.
    /// </summary>
    public const int GameGridLayer = 8, DrawingLayer = 9, PointerLayer = 10;

    public GameObject PopupList, SFXList, MusicList, EditCell;
    public GameObject PackLayout, StageDiv;
    public GameObject Cell, Dot, Wall, Blank, Drawing;

    public static Sprite Placeholder(string name) => new Sprite(name);

    public Prefabs()
    {
        PopupList = EngineHost.Prefab(BuildPopupList);
        SFXList = EngineHost.Prefab(() =>
        {
            var list = new GameObject("SFXList").AddComponent<SFXList>();
            list.listSFXClip.Add(new AudioClip("sfx_button"));
            return list.gameObject;
        });
        MusicList = EngineHost.Prefab(() => new GameObject("MusicList").AddComponent<MusicList>().gameObject);
        EditCell = EngineHost.Prefab(BuildEditCell);
        PackLayout = EngineHost.Prefab(BuildPackLayout);
        StageDiv = EngineHost.Prefab(BuildStageDiv);
        Cell = EngineHost.Prefab(BuildCell);
        Dot = EngineHost.Prefab(BuildDot);
        Wall = EngineHost.Prefab(() => Obstacle<GridWall>("Wall", Color.gray));
        Blank = EngineHost.Prefab(() => Obstacle<GridBlank>("Blank", Color.black));
        Drawing = EngineHost.Prefab(BuildDrawing);
    }

    #region popups
    private static GameObject BuildPopupList()
    {
        var popups = new GameObject[]
        {
            Popup<PopupShop>("PopupShop").gameObject,
            Popup<PopupThemes>("PopupThemes").gameObject,
            Popup<PopupVIP>("PopupVIP").gameObject,
            BuildAsk(),
            Popup<PopupSettings>("PopupSettings").gameObject,
            BuildPack(),
            BuildNotice(),
            BuildClear(),
        };
        var list = new GameObject("PopupList").AddComponent<PopupList>();
        // Set takes the field's name as a string, so each name passed to it must match a field of
        // the script it is given.
        Set(list, "popupPrefabs", popups);
        return list.gameObject;
    }

    /// <summary>
    /// Every popup is a 900 by 1100 node with a white panel filling it and a Close button that
    /// calls OnPopupClose. At (380, 480) the button sits 70 in from the right and top edges (450 -
    /// 380, 550 - 480).
    /// </summary>
    private static T Popup<T>(string name) where T : Popup
    {
        var root = Node(name, null, 0, 0, 900, 1100);
        Picture("Panel", root.transform, 0, 0, 900, 1100, Color.white);
        var popup = root.AddComponent<T>();
        Click("Close", root.transform, 380, 480, popup.OnPopupClose);
        return popup;
    }

    private static GameObject BuildAsk()
    {
        var ask = Popup<PopupAsk>("PopupAsk");
        Set(ask, "textDesc", Label("Desc", ask.transform, 0, 200));
        Click("Yes", ask.transform, -200, -300, ask.SelectYes);
        Click("No", ask.transform, 200, -300, ask.SelectNo);
        return ask.gameObject;
    }

    private static GameObject BuildPack()
    {
        var pack = Popup<PopupPack>("PopupPack");
        // PopupPack's fields are assigned directly, while the other popups' text fields go through
        // Set.
        pack.title = Label("Title", pack.transform, 0, 400);
        pack.contentHead = Label("Head", pack.transform, 0, 100);
        pack.contentBody = Label("Body", pack.transform, 0, 0);
        Click("Buy", pack.transform, 0, -300, pack.OnButtonBuy);
        return pack.gameObject;
    }

    private static GameObject BuildNotice()
    {
        var notice = Popup<PopupNotice>("PopupNotice");
        Set(notice, "textDesc", Label("Desc", notice.transform, 0, 100));
        return notice.gameObject;
    }

    private static GameObject BuildClear()
    {
        var clear = Popup<PopupClear>("PopupClear");
        clear.stars = new UIPopupClearStar[3];
        for (int i = 0; i < 3; i++)
        {
            // (i - 1) * 250 puts the three 200-wide stars at x = -250, 0 and 250, leaving 50
            // between them.
            var holder = Node("Star" + (i + 1), clear.transform, (i - 1) * 250, 250, 200, 200);
            var star = holder.AddComponent<UIPopupClearStar>();
            Set(star, "star", Picture("On", holder.transform, 0, 0, 200, 200, Color.yellow).gameObject);
            Set(star, "particleEffect", Node("Fx", holder.transform, 0, 0, 200, 200));
            clear.stars[i] = star;
        }
        clear.contentText = Label("Content", clear.transform, 0, 0);
        return clear.gameObject;
    }
    #endregion

    #region editor and lobby
    private static GameObject BuildEditCell()
    {
        var root = Node("EditCell", null, 0, 0, 100, 100);
        var cell = root.AddComponent<EditGridCell>();
        cell.tileImage = Picture("Tile", root.transform, 0, 0, 100, 100, Color.clear);
        // Outlines are 4 wide at ±48, so they run from 46 to 50, just inside the 100-wide cell's
        // edge. Walls are 10 wide at ±50, so they straddle the edge from 45 to 55.
        cell.outlines = new[]
        {
            Picture("OutlineLeft", root.transform, -48, 0, 4, 100, Color.black),
            Picture("OutlineRight", root.transform, 48, 0, 4, 100, Color.black),
            Picture("OutlineDown", root.transform, 0, -48, 100, 4, Color.black),
            Picture("OutlineUp", root.transform, 0, 48, 100, 4, Color.black),
        };
        // The order here is left, right, down, up. GridCell's wallRect in BuildCell lists up
        // before down, so don't copy one list's order into the other.
        cell.walls = new[]
        {
            Picture("WallLeft", root.transform, -50, 0, 10, 100, Color.gray),
            Picture("WallRight", root.transform, 50, 0, 10, 100, Color.gray),
            Picture("WallDown", root.transform, 0, -50, 100, 10, Color.gray),
            Picture("WallUp", root.transform, 0, 50, 100, 10, Color.gray),
        };
        return root;
    }

    private static GameObject BuildPackLayout()
    {
        var layout = Node("PackLayout", null, 0, 0, 1000, 1400).AddComponent<UILobbyPackLayout>();
        Set(layout, "LastElementPrefab", Node("PackLast", null, 0, 0, 900, 100));
        Set(layout, "ItemPrefab", BuildPackItem());
        Set(layout, "content", Node("Content", layout.transform, 0, 0, 1000, 1400).transform);
        return layout.gameObject;
    }

    private static UIPackItemList BuildPackItem()
    {
        var root = Node("PackItem", null, 0, 0, 900, 240);
        root.AddComponent<Image>();
        // The Image is added first so the Button can take it as its target graphic.
        root.AddComponent<Button>().image = root.GetComponent<Image>();
        var item = root.AddComponent<UIPackItemList>();
        Set(item, "rect", root.transform);
        Set(item, "packSprites", new Sprite[0]);
        Set(item, "packImage", Picture("Icon", root.transform, -350, 0, 150, 150, Color.white));
        Set(item, "packNameText", Label("Name", root.transform, 0, 60));
        Set(item, "packDiscText", Label("Desc", root.transform, 0, 0));
        Set(item, "locker", Picture("Locker", root.transform, 350, 0, 100, 100, Color.gray).gameObject);
        Set(item, "starRateText", Label("Stars", root.transform, 300, -80));
        // With width 0 and height 79, the gauge shows nothing until something widens it.
        Set(item, "gaugeBarImage", Picture("Gauge", root.transform, 0, -80, 0, 79, Color.green).rectTransform);
        return item;
    }

    private static GameObject BuildStageDiv()
    {
        var div = Node("StageDiv", null, 0, 0, 1000, 1400).AddComponent<UILobbyStageDiv>();
        Set(div, "divText", Label("Title", div.transform, 0, 650));
        Set(div, "levelBallPrefab", BuildStageItem());
        return div.gameObject;
    }

    private static UIStageItemList BuildStageItem()
    {
        var root = Node("StageItem", null, 0, 0, 150, 150);
        var body = root.AddComponent<Image>();
        root.AddComponent<Button>().image = body;
        var item = root.AddComponent<UIStageItemList>();
        var stars = new Image[3];
        // (i - 1) * 45 gives x = -45, 0 and 45, leaving 5 between the 40-wide stars, all 60 below
        // the level text.
        for (int i = 0; i < 3; i++) stars[i] = Picture("Star" + (i + 1), root.transform, (i - 1) * 45, -60, 40, 40, Color.yellow);
        Set(item, "starImage", stars);
        Set(item, "bodySprites", new[] { Placeholder("LOCKED"), Placeholder("CLEARED"), Placeholder("NEXT") });
        Set(item, "starSprites", new[] { Placeholder("star_on"), Placeholder("star_off") });
        Set(item, "levelText", Label("Level", root.transform, 0, 0));
        Set(item, "bodyImage", body);
        return item;
    }
    #endregion

    #region game
    private static GameObject BuildCell()
    {
        var root = Node("Cell", null, 0, 0, 100, 100);
        var cell = root.AddComponent<GridCell>();
        cell.tileImage = Picture("Tile", root.transform, 0, 0, 100, 100, Color.clear);
        var walls = new[]
        {
            Picture("WallLeft", root.transform, -50, 0, 10, 100, Color.gray).rectTransform,
            Picture("WallRight", root.transform, 50, 0, 10, 100, Color.gray).rectTransform,
            Picture("WallUp", root.transform, 0, 50, 100, 10, Color.gray).rectTransform,
            Picture("WallDown", root.transform, 0, -50, 100, 10, Color.gray).rectTransform,
        };
        Set(cell, "wallRect", walls);
        Set(cell, "tileSprites", new[] { Placeholder("tile"), Placeholder("blank") });
        return root;
    }

    private static GameObject BuildDot()
    {
        var root = Node("Dot", null, 0, 0, 60, 60);
        // The dot shares GameGridLayer with the walls and blanks built by Obstacle.
        root.layer = GameGridLayer;
        var collider = root.AddComponent<CircleCollider2D>();
        // A radius of 30 is half the 60-wide node, so the circle matches the dot image.
        collider.radius = 30;
        var dot = root.AddComponent<Dot>();
        Set(dot, "dotImage", Picture("DotImage", root.transform, 0, 0, 60, 60, Color.white));
        Set(dot, "dotCollider", collider);
        // Entry defaults to PointerClick, so the id is set to make the dot react on press rather
        // than on release.
        var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        entry.callback.AddPersistentListener(dot.OnPointerDown);
        root.AddComponent<EventTrigger>().triggers.Add(entry);
        return root;
    }

    private static GameObject Obstacle<T>(string name, Color color) where T : MonoBehaviour
    {
        var root = Node(name, null, 0, 0, 100, 100);
        root.layer = GameGridLayer;
        root.AddComponent<Image>().color = color;
        var collider = root.AddComponent<BoxCollider2D>();
        // GridWall and GridBlank both receive their collider through a field named collider.
        Set(root.AddComponent<T>(), "collider", collider);
        return root;
    }

    private static GameObject BuildDrawing()
    {
        var root = Node("Drawing", null, 0, 0, 0, 0);
        root.tag = "Drawing";
        var drawing = root.AddComponent<Drawing>();
        Set(drawing, "lineRenderer", root.AddComponent<LineRenderer>());
        Set(drawing, "edgeCollider2D", root.AddComponent<EdgeCollider2D>());
        // The line point is a separate root object, not a child of the drawing.
        Set(drawing, "curvedLinePointPrefab", new GameObject("LinePoint").AddComponent<CurvedLinePoint>().gameObject);
        return root;
    }
    #endregion
}
