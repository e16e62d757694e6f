/*
 * Builds the two scenes in code: MainScene and PlayScene are the builders Program registers with
 * Engine.AddScene, and each one creates GameObjects, attaches the game's scripts and fills their
 * public fields as an Inspector would. Small helpers do the repeated work: Obj creates an object
 * and can parent it, Label and Sprite add a named UI component with its text or sprite name, and
 * Inactive switches an object off and returns it so it can wrap a call inline. Piece, Prefab,
 * BreakableWall, Enemy and Effect build board pieces and pass them to Engine.MakePrefab, while
 * Data and Maps read text files from a data folder beside the program into named TextAssets.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds MainScene and PlayScene as the Unity scenes and prefabs would hold them: the objects, the
/// scripts on them and their Inspector values. Art and sound are blank placeholders, a name each.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The managers are built before the UI rows that use them; popups are switched off and the
    /// level selector is turned into a prefab only after their children exist.
    /// </summary>
    public static void MainScene()
    {
        // StatController comes first, so that the save exists before the others read it.
        Obj("StatController").AddComponent<StatController>();

        StageInformation stageInformation = Obj("StageInformation").AddComponent<StageInformation>();
        // Four stages with one activation slot each, so the array length matches totalStageSet.
        stageInformation.totalStageSet = 4;
        stageInformation.stageActivationCheck = new int[4];
        // Player copies this into its food at Start, so every level begins with 20.
        stageInformation.playerFoodPoints = 20;

        WorldMapData worldMapData = Obj("WorldMapData").AddComponent<WorldMapData>();
        // Each stage gets two map files: stage1 reads data/Maps/stage1_1.txt and stage1_2.txt.
        // File.ReadAllText throws when a file is missing, so building the scene needs every listed
        // map to be present.
        worldMapData.single_stage1 = Maps("stage1_1", "stage1_2");
        worldMapData.single_stage2 = Maps("stage2_1", "stage2_2");
        worldMapData.single_stage3 = Maps("stage3_1", "stage3_2");
        worldMapData.single_stage4 = Maps("stage4_1", "stage4_2");
        worldMapData.multi_stage1 = Maps("multi_stage1_1", "multi_stage1_2");
        // Only the first multi stage has maps; Maps() with no names gives an empty array, not
        // null.
        worldMapData.multi_stage2 = Maps();
        worldMapData.multi_stage3 = Maps();
        worldMapData.multi_stage4 = Maps();

        SoundManager soundManager = Obj("SoundManager").AddComponent<SoundManager>();
        AudioSource music = soundManager.gameObject.AddComponent<AudioSource>();
        // The music source starts with the main scene's clip and plays on awake, so the menu music
        // is what plays first.
        music.clip = soundManager.BGM_MainScene = new AudioClip("bgm_main");
        music.playOnAwake = true;
        soundManager.BGM_PlayScene = new AudioClip("bgm_play");
        soundManager.levelClearSound = new AudioClip("level_clear");
        soundManager.levelFailedSound = new AudioClip("level_failed");
        soundManager.playerMoveSound = new AudioClip("player_move");
        soundManager.playerChopSound = new AudioClip("player_chop");
        soundManager.playerDamageSound = new AudioClip("player_damage");
        soundManager.eatFoodSound = new AudioClip("eat_food");
        soundManager.enemyMoveSound = new AudioClip("enemy_move");
        soundManager.buttonClickSound = new AudioClip("button_click");
        // PlaySceneSound is a second AudioSource on a child object, apart from the music source.
        soundManager.PlaySceneSound = Obj("PlaySceneSound", soundManager.gameObject).AddComponent<AudioSource>();

        PlayerManager playerManager = Obj("PlayerManager").AddComponent<PlayerManager>();
        // Each array has one slot per courier, zero-based, and PlayerStatRefresh loops over their
        // lengths, so these sizes decide how many save keys it reads.
        playerManager.playerActivation = new int[3];
        playerManager.playerWorkLevel = new int[3];
        // The cap AddWorkNumber stops at: courier 1 needs 1 work, courier 2 needs 3 and courier 3
        // needs 5.
        playerManager.totalWorkCount = new[] { 1, 3, 5 };
        playerManager.collectItemActivation = new int[3];

        // LevelData.csv is read once, when the scene is built; LevelRowLoad later splits it into
        // lines and commas.
        Obj("LevelDataManager").AddComponent<LevelDataManager>().levelData = Data("LevelData.csv");
        Obj("ShopManager").AddComponent<ShopManager>();

        MainSceneManager main = Obj("MainSceneManager").AddComponent<MainSceneManager>();
        // A null parent leaves the label at the scene root.
        main.savedGoldLabel = Label("Gold", null);
        main.savedRubyLabel = Label("Ruby", null);
        Obj("Camera");

        // The five tabs, each with its rollover and its panel.
        string[] tabs = { "Delivery", "Upgrade", "People", "Collect", "Shop" };
        // Both arrays are sized from tabs, so index i joins a tab to its rollover and panel:
        // Delivery is panel 0, Upgrade 1, People 2, Collect 3 and Shop 4, the indexes the sections
        // below use.
        main.menuRollOverSprite = new UISprite[tabs.Length];
        main.mainContentsCenter = new GameObject[tabs.Length];
        for (int i = 0; i < tabs.Length; i++)
        {
            Navigation tab = Obj(tabs[i]).AddComponent<Navigation>();
            tab.MenuName = tabs[i];
            // The same UISprite is held both by the tab and by the manager's array.
            tab.rollOver = main.menuRollOverSprite[i] = Sprite(tabs[i] + "RollOver", null, "tab_rollover");
            main.mainContentsCenter[i] = Obj(tabs[i] + "Panel");
        }

        // The courier and companions on top; MainTop refreshes the stats before the rows read them.
        MainTop mainTop = Obj("MainTop").AddComponent<MainTop>();
        mainTop.nowPlayerTopView = new GameObject[3];
        for (int n = 1; n <= 3; n++)
            mainTop.nowPlayerTopView[n - 1] = TopView("TopCourier" + n, "PlayerOnTop");
        mainTop.npcCharacter1 = TopView("TopCompanion1", "NpcOnTop");
        mainTop.npcCharacter2 = TopView("TopCompanion2", "NpcOnTop");
        mainTop.npcCharacter3 = TopView("TopCompanion3", "NpcOnTop");
        mainTop.npcCharacter4 = TopView("TopCompanion4", "NpcOnTop");

        // Created here because the Upgrade rows below hold a reference to it; it gets its
        // PlayerPopup and is switched off further down.
        GameObject courierInfo = Obj("CourierInfoPopup");

        // Delivery: the stage rows; stage1 is owned, the others are priced.
        string[] stagePointTypes = { "gold", "gold", "gold", "ruby" };
        // Indexed by stage number minus one: stage1 costs 0 gold and stage4 costs 5 ruby.
        int[] stagePrices = { 0, 300, 1000, 5 };
        for (int n = 1; n <= 4; n++)
        {
            GameObject row = Obj("Stage" + n, main.mainContentsCenter[0]);
            StageListItem stage = row.AddComponent<StageListItem>();
            stage.stageWorldName = "stage" + n;
            stage.stageNumber = n;
            stage.activationItemName = "ActivateStage";
            stage.purchaseType = stagePointTypes[n - 1];
            stage.purcahsePrice = stagePrices[n - 1];
            // The play label carries BtStageSelect and is the object a command such as "click
            // Stage1Play" finds.
            stage.btPlayStage = Label("Stage" + n + "Play", row, "play").gameObject;
            stage.btPlayStage.AddComponent<BtStageSelect>();
            stage.btPurchaseStage = Label("Stage" + n + "Purchase", row, "purchase").gameObject;
            stage.beforeListInfo = Label("Stage" + n + "Locked", row, "locked").gameObject;
            stage.afterListInfo = Label("Stage" + n + "Owned", row, "owned").gameObject;
            // The price label and point-type sprite are created empty.
            stage.stagePriceLabel = Label("Stage" + n + "Price", row);
            stage.pointTypeSprite = Sprite("Stage" + n + "PointType", row);
        }

        // Upgrade: the couriers.
        string[] courierPointTypes = { "gold", "gold", "ruby" };
        // Courier 1 costs 0 gold, courier 2 costs 200 gold and courier 3 costs 20 ruby.
        int[] courierPrices = { 0, 200, 20 };
        for (int n = 1; n <= 3; n++)
        {
            GameObject row = Obj("Courier" + n, main.mainContentsCenter[1]);
            CharacterList courier = row.AddComponent<CharacterList>();
            // All three rows share this one info popup object.
            courier.playerInfoPopup = courierInfo;
            // playerNum counts from 1 to 3, while PlayerManager's arrays count from 0.
            courier.playerNum = n;
            courier.needPointTypeForPlayer = courierPointTypes[n - 1];
            courier.characterPrice = courierPrices[n - 1];
            courier.afterActivationSet = Label("Courier" + n + "Owned", row, "owned").gameObject;
            courier.beforeActivationSet = Label("Courier" + n + "Locked", row, "locked").gameObject;
            courier.btPurchase = Label("Courier" + n + "Purchase", row, "purchase").gameObject;
            courier.btAvailable = Label("Courier" + n + "Available", row, "available").gameObject;
            courier.btNowPlaying = Label("Courier" + n + "NowPlaying", row, "now playing").gameObject;
            courier.nowWorkCountLabel = Label("Courier" + n + "Work", row);
            courier.totalWorkCountLabel = Label("Courier" + n + "TotalWork", row);
            courier.characterPriceLabel = Label("Courier" + n + "Price", row);
            courier.pointTypeSpritePlayer = Sprite("Courier" + n + "PointType", row);
        }

        // People: the companions.
        string[] companionPointTypes = { "gold", "ruby", "gold" };
        // Companion 1 costs 100 gold, companion 2 costs 5 ruby and companion 3 costs 2000 gold.
        int[] companionPrices = { 100, 5, 2000 };
        for (int n = 1; n <= 3; n++)
        {
            GameObject row = Obj("Companion" + n, main.mainContentsCenter[2]);
            CollectItemList companion = row.AddComponent<CollectItemList>();
            companion.collectItemName = "CollectItem";
            // The name and number follow the key pattern PlayerStatRefresh reads, "CollectItem"
            // plus n, which it loads into slot n - 1.
            companion.collectItemNum = n;
            companion.purchasePointType = companionPointTypes[n - 1];
            companion.collectItemPrice = companionPrices[n - 1];
            companion.afterInfoSet = Label("Companion" + n + "Owned", row, "owned").gameObject;
            companion.beforeInfoSet = Label("Companion" + n + "Locked", row, "locked").gameObject;
            companion.btPurchase = Label("Companion" + n + "Purchase", row, "purchase").gameObject;
            companion.nowWorkingTag = Label("Companion" + n + "Working", row, "working").gameObject;
            companion.collectItemPriceLabel = Label("Companion" + n + "Price", row);
        }

        // Shop: the ads setting.
        AdRemoveButton adRemove = Obj("AdSetting", main.mainContentsCenter[4]).AddComponent<AdRemoveButton>();
        adRemove.adRemoveButtonObject = Label("AdRemove", adRemove.gameObject, "remove ads").gameObject;
        adRemove.adRemovedObject = Label("AdRemoved", adRemove.gameObject, "ads removed").gameObject;

        // The level selector prefab, opened under "Camera".
        GameObject selector = Obj("LevelSelector");
        selector.tag = "LevelSelector";
        LevelSelector levelSelector = selector.AddComponent<LevelSelector>();
        levelSelector.stageFlag = new GameObject[4];
        for (int n = 1; n <= 4; n++)
            levelSelector.stageFlag[n - 1] = Inactive(Sprite("StageFlag" + n, selector, "flag_stage" + n).gameObject);
        // The three markers keep the order locked, cleared, next, and all start switched off.
        levelSelector.clearFlag = new[] {
            Inactive(Label("LevelLocked", selector, "locked").gameObject),
            Inactive(Label("LevelCleared", selector, "cleared").gameObject),
            Inactive(Label("LevelNext", selector, "next").gameObject) };
        levelSelector.maxLevelLabel = Label("MaxLevel", selector);
        levelSelector.SelectedLevelLabel = Label("SelectedLevel", selector);
        levelSelector.rewardGoldLabel = Label("Reward", selector);
        levelSelector.rewardTypeSprite = Sprite("RewardType", selector);
        // The two arrow buttons differ only in arrowBtName.
        Obj("LevelLeft", selector).AddComponent<BtLvlSelect>().arrowBtName = "left";
        Obj("LevelRight", selector).AddComponent<BtLvlSelect>().arrowBtName = "right";
        Obj("Deliver", selector).AddComponent<ButtonDelivery>();
        Obj("RandomDeliver", selector).AddComponent<ButtonRandom>();
        // MainSceneManager keeps the result of MakePrefab.
        main.levelSelectorObject = Engine.MakePrefab(selector);

        // The popups, closed.
        main.mainMessagePopUp = Obj("MessagePopup");
        // The label is created before its popup is switched off; because Find sees only active
        // objects, a click command cannot reach it while the popup is closed.
        main.mainMessageLabel = Label("Message", main.mainMessagePopUp);
        Inactive(main.mainMessagePopUp);

        GameObject purchase = Obj("PurchasePopup");
        PurchasePopup purchasePopup = purchase.AddComponent<PurchasePopup>();
        purchasePopup.checkMessageSet = Label("PurchaseQuestion", purchase, "buy this?").gameObject;
        purchasePopup.checkButtonSet = Label("PurchaseButtons", purchase, "confirm / cancel").gameObject;
        // The popup's question and buttons start visible, while the done message and close button
        // start off.
        purchasePopup.confirmMessage = Inactive(Label("PurchaseDone", purchase, "purchased").gameObject);
        purchasePopup.closeButtion = Inactive(Label("PurchaseClose", purchase, "close").gameObject);
        purchasePopup.pointNumCheck = Label("PurchasePrice", purchase);
        purchasePopup.pointTypeCheck = Label("PurchasePointType", purchase);
        // Inactive returns the same object, so it can be switched off and stored in one step.
        main.purchasePopupObject = Inactive(purchase);

        // courierInfo gets its script only now, after the Upgrade rows already point at it.
        PlayerPopup playerPopup = courierInfo.AddComponent<PlayerPopup>();
        playerPopup.playerNameLabel = Label("CourierName", courierInfo);
        playerPopup.playerInfoLabel = Label("CourierStory", courierInfo);
        playerPopup.workNowCountLabel = Label("CourierWork", courierInfo);
        playerPopup.workTotalCountLabel = Label("CourierTotalWork", courierInfo);
        playerPopup.selectedPlayerSprite = Sprite("CourierSprite", courierInfo);
        Inactive(courierInfo);

        SettingManager settingManager = Obj("SettingManager").AddComponent<SettingManager>();
        // The ending popup sits at the scene root and is held through SettingManager, which
        // switches it off at the end.
        settingManager.endingPopup = Obj("EndingPopup");
        PlayerEnding playerEnding = settingManager.endingPopup.AddComponent<PlayerEnding>();
        playerEnding.endingImageSprite = Sprite("EndingImage", settingManager.endingPopup);
        playerEnding.endingScriptLabel = Label("EndingScript", settingManager.endingPopup);
        Inactive(settingManager.endingPopup);
    }

    /// <summary>
    /// Builds the board scene: LevelManager with its UI and effects, BoardManager with every piece
    /// prefab, then the result popup, the floating text canvas and the camera.
    /// </summary>
    public static void PlayScene()
    {
        GameObject levelObject = Obj("LevelManager");
        LevelManager level = levelObject.AddComponent<LevelManager>();
        // Both managers share the object named LevelManager, which Player, Enemy and Program.Move
        // look up by that name.
        BoardManager board = levelObject.AddComponent<BoardManager>();
        // The turn delay is 0.1.
        level.turnDelay = 0.1f;

        level.topVisualBg = Sprite("TopVisual", null);
        level.receiverTopImg = Sprite("ReceiverImage", null);
        level.playerFoodLabel = Label("Food", null);
        level.timeLimitLabel = Label("Time", null);
        level.mapNumMinLabel = Label("MapNumber", null);
        level.mapNumMaxLabel = Label("MapCount", null);
        level.bubbleObject = Obj("Bubble");
        level.receiverCommentLabel = Label("ReceiverComment", level.bubbleObject);
        // The speech bubble and its comment label start hidden.
        Inactive(level.bubbleObject);
        level.tutorialContents = new GameObject[2];
        for (int n = 1; n <= 2; n++)
        {
            GameObject tutorial = Sprite("Tutorial" + n, null, "tutorial" + n).gameObject;
            tutorial.AddComponent<TutorialContents>();
            // Each tutorial is a sprite with TutorialContents, kept only as a prefab.
            level.tutorialContents[n - 1] = Engine.MakePrefab(tutorial);
        }
        level.debugStage = Label("DebugStage", null);
        level.debugLevel = Label("DebugLevel", null);
        level.debugRewardType = Label("DebugRewardType", null);
        level.debugRewardNum = Label("DebugRewardNum", null);

        // Effects have no collider, so ShowBoard does not draw them even after they are spawned.
        level.hitEffects = Effect("HitEffect");
        level.foodEffects = Effect("FoodEffect");
        level.wallEffects = Effect("WallEffect");
        // Made with Piece, not Prefab: the clear effect is a live object in the scene that starts
        // switched off.
        level.levelClearEffect = Piece("LevelClearEffect", "level_clear_effect", null, null);
        level.levelClearEffect.AddComponent<EffectSortingIN>();
        Inactive(level.levelClearEffect);

        // The board's prefabs: a blocking collider (trigger false), a trigger, or none (null).
        board.playerCharacter = new GameObject[3];
        for (int n = 1; n <= 3; n++)
        {
            // Its collider blocks and it is tagged Player, so the OverlapPoint in Enemy.MoveEnemy
            // finds it and attacks. TrapCheck rides along for the trap rule in Player.
            GameObject courier = Engine.MakePrefab(Piece("Player" + n, "player" + n, "Player", false));
            courier.AddComponent<Player>();
            courier.AddComponent<TrapCheck>();
            board.playerCharacter[n - 1] = courier;
        }
        board.stageTileGrid = new[] { Prefab("TileGrid1", "grid_stage1", null, null), Prefab("TileGrid2", "grid_stage2", null, null), Prefab("TileGrid3", "grid_stage3", null, null) };
        // Grid and floor pieces get no collider, so they never block a move and print as '.'.
        board.floorTiles = new[] { Prefab("Floor", "floor", null, null) };
        // The outer wall blocks but is untagged and has no Wall component, so ShowBoard prints it
        // as '#' when it sits under Board.
        board.outerWallTiles = new[] { Prefab("OuterWall", "outer_wall", null, false) };
        board.wallStage1 = new[] { Prefab("Rock", "stage1_rock", null, false), Prefab("Bush", "stage1_bush", null, false) };
        board.wallStage2 = new[] { Prefab("Snowman", "stage2_snowman", null, false), Prefab("Ice", "stage2_ice", null, false) };
        board.wallStage3 = new[] { Prefab("Cactus", "stage3_cactus", null, false), Prefab("Dune", "stage3_dune", null, false) };
        // Stage 4 reuses the same array as stage 1.
        board.wallStage4 = board.wallStage1;
        board.outsideWall = new[] { Prefab("Fence", "fence", null, false) };
        // Breakable walls carry Wall, so Player chops them instead of walking in, and ShowBoard
        // prints 'w'.
        board.singleBWall = BreakableWall("Crate");
        board.bWallTiles = new[] { BreakableWall("Box1"), BreakableWall("Box2"), BreakableWall("Box3") };
        // Receivers are triggers, so the player walks onto them and OnTriggerEnter2D calls
        // GateReach.
        board.receiver = new[] { Prefab("Receiver1", "receiver1", "Receiver", true), Prefab("Receiver2", "receiver2", "Receiver", true), Prefab("Receiver3", "receiver3", "Receiver", true) };
        // Food is a trigger too; Player switches it off once it is eaten.
        board.foodTiles = new[] { Prefab("Food1", "food1", "Food", true), Prefab("Food2", "food2", "Food", true), Prefab("Food3", "food3", "Food", true) };
        // Dog and Crow each block and each take 5 food per hit.
        board.enemyTiles = new[] { Enemy("Dog", 5), Enemy("Crow", 5) };
        board.gateway = Prefab("Gateway", "gateway", "Gateway", true);
        // The trap is a trigger; Player disables its collider when stepped on.
        board.trapFire = Prefab("FireTrap", "fire", "Trap", true);

        GameObject result = Obj("ResultPopup");
        ResultManager resultManager = result.AddComponent<ResultManager>();
        resultManager.resultTitleLabel = Label("ResultTitle", result);
        resultManager.resultMessageLabel = Label("ResultMessage", result);
        resultManager.rewardGoldLabel = Label("ResultGold", result);
        resultManager.rewardRubyLabel = Label("ResultRuby", result);
        // The result popup starts switched off and is held by LevelManager.
        level.ResultPopup = Inactive(result);

        // The canvas of the floating effect texts.
        EffectTextManager effectTextManager = Obj("EffectTextManager").AddComponent<EffectTextManager>();
        // The canvas transform is a RectTransform on the manager's own object.
        effectTextManager.canvasTransform = effectTextManager.gameObject.AddComponent<RectTransform>();
        GameObject effectText = Obj("EffectText");
        effectText.AddComponent<RectTransform>();
        effectText.AddComponent<Text>();
        EffetsText fading = effectText.AddComponent<EffetsText>();
        fading.speed = 1f;
        fading.direction = new Vector3(0, 1, 0);
        fading.fadeTime = 1f;
        // The floating text template has speed 1, direction (0, 1, 0) and fadeTime 1, and is kept
        // only as a prefab.
        effectTextManager.effectText = Engine.MakePrefab(effectText);

        Obj("Camera");
    }

    /// <summary>
    /// With no parent the object stays at the scene root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The text defaults to empty, so value labels start blank.
    /// </summary>
    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, GameObject parent, string spriteName = "")
    {
        UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static GameObject TopView(string name, string tag)
    {
        // The sprite name is the object name in lower case: TopCourier1 uses topcourier1.
        GameObject view = Sprite(name, null, name.ToLower()).gameObject;
        view.tag = tag;
        return Engine.MakePrefab(view);
    }

    /// <summary>A board piece: its art, its tag, and a collider that blocks, triggers, or none.</summary>
    static GameObject Piece(string name, string sprite, string tag, bool? trigger)
    {
        GameObject piece = Obj(name);
        // A null tag keeps the object's default tag.
        piece.tag = tag ?? piece.tag;
        // UnityEngine.Sprite is written out because Scenes has its own Sprite method.
        piece.AddComponent<SpriteRenderer>().sprite = new UnityEngine.Sprite(sprite);
        // A null trigger adds no collider, which makes the piece invisible to OverlapPoint and to
        // ShowBoard.
        if (trigger != null)
            piece.AddComponent<Collider2D>().isTrigger = trigger.Value;
        return piece;
    }

    static GameObject Prefab(string name, string sprite, string tag, bool? trigger)
    {
        return Engine.MakePrefab(Piece(name, sprite, tag, trigger));
    }

    static GameObject BreakableWall(string name)
    {
        // Box1 uses sprites box1, box1_damaged and box1_broken, behind a blocking collider.
        GameObject wall = Prefab(name, name.ToLower(), null, false);
        Wall breakable = wall.AddComponent<Wall>();
        breakable.dmgSprite = new UnityEngine.Sprite(name.ToLower() + "_damaged");
        breakable.dmgSprite2 = new UnityEngine.Sprite(name.ToLower() + "_broken");
        return wall;
    }

    static GameObject Enemy(string name, int damage)
    {
        // Tagged Enemy with a blocking collider, so ShowBoard prints 'e'.
        GameObject enemy = Prefab(name, name.ToLower(), "Enemy", false);
        enemy.AddComponent<Enemy>().playerDamage = damage;
        return enemy;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Prefab(name, name.ToLower(), null, null);
        effect.AddComponent<EffectSorting>();
        return effect;
    }

    static TextAsset Data(string file)
    {
        // Paths are relative to a data folder in the program's base directory.
        TextAsset asset = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "data", file)));
        // The asset takes the file name without its extension: Maps/stage1_1.txt becomes stage1_1.
        asset.name = Path.GetFileNameWithoutExtension(file);
        return asset;
    }

    static TextAsset[] Maps(params string[] names)
    {
        TextAsset[] maps = new TextAsset[names.Length];
        for (int i = 0; i < names.Length; i++)
            maps[i] = Data(Path.Combine("Maps", names[i] + ".txt"));
        return maps;
    }
}
