// The host's part of a stand-in run: the project's scenes, built in code with the components and
// references the scripts use, registered under the names SceneControlManager loads.
using UnityEngine;
using UnityEngine.UI;
using static Widgets;

public static class Scenes
{
    /// <summary>
    /// With routed, FirstLoad holds SceneFirstLoad, which opens the Editor; otherwise a plain
    /// SceneClass, so that the host can open another scene beside the managers.
    /// </summary>
    public static void Register(Prefabs prefabs, bool routed)
    {
        EngineHost.RegisterScene(SceneType.FirstLoad.ToString(), () => FirstLoad(prefabs, routed));
        EngineHost.RegisterScene(SceneType.Editor.ToString(), () => Editor(prefabs));
        EngineHost.RegisterScene(SceneType.Lobby.ToString(), () => Lobby(prefabs));
        EngineHost.RegisterScene(SceneType.Game.ToString(), () => Game(prefabs));
    }

    /// <summary>
    /// Every reference below is set before any Awake runs, since the engine wakes a scene's objects
    /// only after its builder returns.
    /// </summary>
    private static void FirstLoad(Prefabs prefabs, bool routed)
    {
        var first = new GameObject("SceneFirstLoad");
        var scene = routed ? first.AddComponent<SceneFirstLoad>() : first.AddComponent<SceneClass>();
        scene.sceneType = SceneType.FirstLoad;

        var control = Canvas("SceneControlManager");
        var loading = control.AddComponent<SceneLoading>();
        // The fade starts hidden and has two states of 0.3 each. In loadingAnimation it takes slot
        // 1, and slot 0 stays null.
        var fade = Picture("Fade", control.transform, 0, 0, 1080, 1920, Color.black).gameObject.AddComponent<Animator>();
        fade.AddState("LoadingStart", 0.3f);
        fade.AddState("LoadingEnd", 0.3f);
        fade.gameObject.SetActive(false);
        Set(loading, "loadingAnimation", new Animator[] { null, fade });
        Set(control.AddComponent<SceneControlManager>(), "sceneLoading", loading);

        var popupCanvas = Canvas("PopupManager");
        popupCanvas.AddComponent<CanvasScaler>();
        var scaler = popupCanvas.AddComponent<DynamicCanvasScaler>();
        var popupParent = Node("Popups", popupCanvas.transform, 0, 0, 1080, 1920);
        // As the first child of Popups, the block draws beneath whatever is added to Popups later.
        // It starts hidden.
        var backBlock = Picture("BackBlock", popupParent.transform, 0, 0, 1080, 1920, Color.black).gameObject;
        backBlock.AddComponent<BackBlocking>();
        backBlock.SetActive(false);
        var popups = popupCanvas.AddComponent<PopupManager>();
        Set(popups, "popupListPrefab", prefabs.PopupList.GetComponent<PopupList>());
        Set(popups, "canvasScaler", scaler);
        Set(popups, "popupParent", popupParent.transform);
        Set(popups, "backBlockPanel", backBlock.transform);

        var sound = new GameObject("SoundManager");
        var manager = sound.AddComponent<SoundManager>();
        // Music and effects get separate sources on the same object.
        Set(manager, "AS_Music", sound.AddComponent<AudioSource>());
        Set(manager, "AS_SFX", sound.AddComponent<AudioSource>());
        Set(manager, "SFXListPrefab", prefabs.SFXList.GetComponent<SFXList>());
        Set(manager, "MusicListPrefab", prefabs.MusicList.GetComponent<MusicList>());

        var overlay = Canvas("Loading");
        var group = Node("LoadingUI", overlay.transform, 0, 0, 1080, 1920).AddComponent<CanvasGroup>();
        var loadingText = Label("LoadingText", group.transform, 0, 0);
        group.gameObject.SetActive(false);
        var loadingView = overlay.AddComponent<Loading>();
        Set(loadingView, "loadingUI", group);
        Set(loadingView, "loadingText", loadingText);

        new GameObject("PlayerDataManager").AddComponent<PlayerDataManager>();
        new GameObject("GameDataLoader").AddComponent<GameDataLoader>();
    }

    private static void Editor(Prefabs prefabs)
    {
        var root = Canvas("SceneEditor");
        root.AddComponent<SceneEditor>().sceneType = SceneType.Editor;
        var manager = Node("EditManager", root.transform, 0, 0, 980, 980).AddComponent<EditManager>();
        Set(manager, "editCellPrefab", prefabs.EditCell.GetComponent<EditGridCell>());
        Set(manager, "container", Node("Container", manager.transform, 0, 0, 980, 980).transform);
        // The editor's play button: the stage being edited is played in the Game scene.
        Click("Play", root.transform, 0, -800, () =>
        {
            // This is set before the load so the Game scene already sees edit mode when its
            // objects wake.
            GameMain.IsEditMode = true;
            SceneControlManager.Instance.LoadSceneAsync(SceneType.Game, LoadingType.None);
        });
    }

    private static void Lobby(Prefabs prefabs)
    {
        var root = Canvas("SceneLobby");
        var lobby = root.AddComponent<SceneLobby>();
        lobby.sceneType = SceneType.Lobby;

        // Centred at y 880 and 160 tall, the bar spans 800 to 960, which is the top edge of a
        // 1920-tall canvas.
        var top = Picture("TopUI", root.transform, 0, 880, 1080, 160, Color.gray).gameObject.AddComponent<TopUI>();
        var currency = Node("Currency", root.transform, 400, 880, 200, 100).AddComponent<UICurrency>();
        Set(currency, "currencyText", Label("Coins", currency.transform, 0, 0));

        var main = Node("Main", root.transform, 0, 0, 1080, 1600);
        var mainView = main.AddComponent<UILobbyMain>();
        // GameStart must stay the first child of Main, because the Start button is placed under
        // main.transform.GetChild(0).
        Node("GameStart", main.transform, 0, 0, 400, 150).AddComponent<UIButtonGameStart>();
        Click("Start", main.transform.GetChild(0), 0, 0, null);
        Click("Shop", main.transform, -300, -400, mainView.OnShopButtonEvent);
        Click("Themes", main.transform, 0, -400, mainView.OnThemeButtonEvent);
        Click("VIP", main.transform, 300, -400, mainView.OnVIPButtonEvent);
        Click("RemoveAD", main.transform, -150, -550, mainView.OnRemoveADButtonEvent);
        Click("Settings", main.transform, 150, -550, mainView.OnSettingButtonEvent);

        var packs = Node("Packs", root.transform, 0, 0, 1080, 1600);
        var packView = packs.AddComponent<UILobbyPack>();
        Set(packView, "PackLayoutPrefab", prefabs.PackLayout.GetComponent<UILobbyPackLayout>());
        Set(packView, "root", Node("PackList", packs.transform, 0, 0, 1000, 1400).transform);
        // (-420, 760) is near the top-left corner of the 1080 by 1600 view. Both list views put
        // their Back button there, wired to TopUI.
        Click("Back", packs.transform, -420, 760, top.OnBackButton);

        var stages = Node("Stages", root.transform, 0, 0, 1080, 1600);
        var stageView = stages.AddComponent<UILobbyStage>();
        Set(stageView, "DivPrefab", prefabs.StageDiv.GetComponent<UILobbyStageDiv>());
        Set(stageView, "root", Node("StageList", stages.transform, 0, 0, 1000, 1400).transform);
        Click("Back", stages.transform, -420, 760, top.OnBackButton);

        Set(lobby, "lobbyElement", new[] { main, packs, stages });
    }

    private static void Game(Prefabs prefabs)
    {
        var root = Canvas("SceneGame");
        root.AddComponent<SceneGame>().sceneType = SceneType.Game;

        var grid = Node("GameGrid", root.transform, 0, 0, 980, 980).AddComponent<GameGrid>();
        Set(grid, "DrawingPrefab", prefabs.Drawing);
        Set(grid, "BlankPrefab", prefabs.Blank);
        Set(grid, "WallPrefab", prefabs.Wall);
        Set(grid, "DotPrefab", prefabs.Dot.GetComponent<Dot>());
        grid.gridCellPrefab = prefabs.Cell;
        grid.gridContainer = (RectTransform)Node("GridContainer", grid.transform, 0, 0, 980, 980).transform;

        var drawer = Node("Drawer", root.transform, 0, 0, 980, 980).AddComponent<Drawer>();
        var drawRoot = Node("DrawRoot", drawer.transform, 0, 0, 980, 980);
        // The pointer is parked at 9999, 9999 with no size, far outside the 980-wide grid, so it
        // touches nothing until it is moved.
        var pointerObject = Node("Pointer", drawRoot.transform, 9999, 9999, 0, 0);
        pointerObject.tag = "Pointer";
        // The pointer is kept on its own layer, apart from the dots and obstacles on
        // GameGridLayer.
        pointerObject.layer = Prefabs.PointerLayer;
        var pointer = pointerObject.AddComponent<Pointer>();
        Set(pointer, "collider", pointerObject.AddComponent<CircleCollider2D>());
        Set(drawer, "drawRoot", drawRoot);
        Set(drawer, "drawingPrefab", prefabs.Drawing.GetComponent<Drawing>());
        Set(drawer, "drawPointer", pointer);

        var main = new GameObject("GameMain").AddComponent<GameMain>();
        // Passing false keeps the local position, rotation and scale rather than the world ones.
        main.transform.SetParent(root.transform, false);
        main.drawer = drawer;
        Set(main, "gameGrid", grid);

        var ui = Node("GameUI", root.transform, 0, -750, 1080, 300).AddComponent<GameUI>();
        Set(ui, "btnSprites", new[] { Prefabs.Placeholder("button_on"), Prefabs.Placeholder("button_off") });
        // The bar sits at y -750, so y 1630 places Back and Setting at 880, the height of the
        // lobby's top bar.
        Click("Back", ui.transform, -420, 1630, ui.OnButtonBack);
        Click("Setting", ui.transform, 420, 1630, ui.OnButtonSetting);
        Set(ui, "prevButton", Click("Prev", ui.transform, -400, 0, ui.OnButtonLevelPrev));
        Click("Reset", ui.transform, -200, 0, ui.OnButtonReset);
        Set(ui, "undoButton", Click("Undo", ui.transform, 0, 0, ui.OnButtonUndo));
        Click("Hint", ui.transform, 200, 0, ui.OnButtonHint);
        Set(ui, "nextButton", Click("Next", ui.transform, 400, 0, ui.OnButtonLevelNext));

        var info = Node("StageInfo", root.transform, 0, 700, 1080, 200).AddComponent<StageInfoUI>();
        Set(info, "levelText", Label("Level", info.transform, -300, 50));
        Set(info, "packNameText", Label("Pack", info.transform, 300, 50));
        Set(info, "currentMoveCountText", Label("Moves", info.transform, -300, -50));
        Set(info, "bestMoveCountText", Label("Best", info.transform, 300, -50));
    }
}
