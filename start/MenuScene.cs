// The "Menu" scene: MainMenuManager with its panels (each slides between its place on the screen,
// Positions[0], and below the screen, Positions[1]), the top bar, the episodes with their chapter
// and level buttons, the store, IAP, energy, rate-us, level-up and coming-soon panels, the music, and
// the managers kept across loads. Art is blank.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Every menu panel's second tween place. The last loop of BuildMenu also puts panels here, so
    /// they start off screen without a tween having run.
    /// </summary>
    static readonly Vector3 BelowScreen = new Vector3(0f, -1000f, 0f);

    // Built in its place on the screen, so its children's positions are screen pixels.
    static AnimateTweenUsingPositionArray Panel(string name, Transform parent)
    {
        // Positions[0] is the panel's own place on the screen (zero) and Positions[1] is
        // BelowScreen. Any panel built by hand with the same pair, such as RateUs or the keypad,
        // slides the same way.
        AnimateTweenUsingPositionArray tween = Obj(name, parent).AddComponent<AnimateTweenUsingPositionArray>();
        tween.Positions = new[] { Vector3.zero, BelowScreen };
        return tween;
    }

    static Image Bar(string name, Transform parent, Vector3 position)
    {
        // A positioned Image used as a bar or a placeholder. The top bar's energy and XP bars are
        // this Image, and so are the grey-outs of the locked episode buttons.
        return Obj(name, parent, position).AddComponent<Image>();
    }


    // Levels 1 to 40 in episodes of ten, the third and fourth sold in the store; level 41 is the
    // coming-soon one.
    static Sniper3DLevelInfo Episode(string name, int before, int count, bool paid)
    {
        // LevelToUnlockEpisode is the count of levels that come before the episode. For example,
        // Episode 3 has before = 20, so its levels are numbered from 21.
        Sniper3DLevelInfo episode = new Sniper3DLevelInfo { EpisodeName = name, LevelToUnlockEpisode = before, isInAppRequired = paid };
        episode._LevelData = new Sniper3DLevelData[count];
        for (int i = 0; i < count; i++)
        {
            // Level numbers are one-based and run on from the previous episodes. For Episode 2
            // (before = 10) and i = 0, n = 11.
            int n = before + i + 1;
            // Cost and XP grow with the level number. Level 11 costs 110 cash and needs 110 XP;
            // every level costs 1 energy.
            episode._LevelData[i] = new Sniper3DLevelData { Title = "Level " + n, LevelNumber = n, CashCost = 10 * n, EnergyCost = 1, MinimumXP = 10 * n };
        }
        return episode;
    }

    // The episode manager with the episodes' level data, in the Menu and the gameplay scene.
    static Sniper3dEpisodeInfo Episodes()
    {
        GameObject episodes = Obj("EpisodeManager");
        episodes.AddComponent<EpisodeManager>();
        Sniper3dEpisodeInfo info = episodes.AddComponent<Sniper3dEpisodeInfo>();
        // Five episodes: four of ten levels each (1–40), and a fifth of one level. With before =
        // 40, that single level is numbered 41.
        info._EpisodeData = new[]
        {
            Episode("Episode 1", 0, 10, false), Episode("Episode 2", 10, 10, false), Episode("Episode 3", 20, 10, true),
            Episode("Episode 4", 30, 10, true), Episode("Coming soon", 40, 1, false)
        };
        return info;
    }

    static void BuildMenu()
    {
        Camera("Main Camera", new Vector3(0f, 1f, -10f));
        GameObject snow = Obj("SnowFall");
        snow.AddComponent<MeshRenderer>();
        // The renderer handed to SnowFallMainMenu is the MeshRenderer added on the line above, on
        // the same object.
        snow.AddComponent<SnowFallMainMenu>().rend = snow.GetComponent<MeshRenderer>();

        GameObject music = Obj("BackgroundMusic");
        music.tag = "BackGroundMusic";
        AudioSource bgMusic = Sound(music, "MenuMusic", 120f);
        bgMusic.loop = true;
        // PlayBgMusic gets the looping source built just above.
        music.AddComponent<PlayBgMusic>().bgMusic = bgMusic;

        GameObject managers = Obj("MainMenuManager");
        MainMenuManager menu = managers.AddComponent<MainMenuManager>();
        // One AudioSource serves as both the menu's click sound and the SoundManager's
        // ButtonPress.
        menu.clickSound = Sound(managers, "Click", 0.2f);
        managers.AddComponent<SoundManager>().ButtonPress = menu.clickSound;
        MainMenu mainMenu = managers.AddComponent<MainMenu>();

        // Episodes() makes its own EpisodeManager object. Its Sniper3dEpisodeInfo is kept, because
        // the level manager and the episode button labels read it further down.
        Sniper3dEpisodeInfo info = Episodes();
        Obj("SceneSpawnManager").AddComponent<SceneSpawnManager>().Levels = LevelInfos();
        LeaderBoardManager leaderboard = Obj("LeaderBoardManager").AddComponent<LeaderBoardManager>();

        Transform canvas = Canvas("Canvas").transform;
        menu.MenuSceneBG = Obj("MenuSceneBG", canvas);
        // Placed at (640, 360), the middle of the 1280 by 720 layout the other positions use. It
        // starts hidden.
        menu.waitingBG = Label("Waiting", canvas, new Vector3(640f, 360f, 0f), "Please wait...").gameObject;
        menu.waitingBG.SetActive(false);

        // The background, the top bar and the main bottom bar are left out of the closing loop. So
        // they begin in their place on the screen, while the other panels begin below it.
        menu.BG = Panel("Background", canvas);
        menu.BG.gameObject.AddComponent<MainMenuBG>();
        Label("Title", menu.BG.transform, new Vector3(640f, 450f, 0f), "Stickman Escape");

        // The top bar: energy, coins, cash and the XP rank with its bar.
        menu.TopBar = Panel("TopBar", canvas);
        // The top bar's labels start empty and its sound plays from the bar's own object.
        TopBarScript top = menu.TopBar.gameObject.AddComponent<TopBarScript>();
        top.energyConsumedSound = Sound(top.gameObject, "EnergyConsumed", 0.5f);
        top._EnergyBar = Bar("EnergyBar", top.transform, new Vector3(150f, 680f, 0f));
        Button("EnergyButton", top.transform, new Vector3(260f, 680f, 0f), top.OnEnergyPressed);
        top._PlayerCoins = Label("Coins", top.transform, new Vector3(450f, 680f, 0f), "");
        Button("AddCoins", top.transform, new Vector3(530f, 680f, 0f), top.OnAddCoinsButtonPressed);
        top._PlayerCash = Label("Cash", top.transform, new Vector3(700f, 680f, 0f), "");
        top._LevelupValue = Label("Rank", top.transform, new Vector3(950f, 680f, 0f), "");
        top._LevelupBar = Bar("XPBar", top.transform, new Vector3(1080f, 680f, 0f));

        menu.MainMenuBottomBar = Panel("MainMenuBottomBar", canvas);
        Transform bottom = menu.MainMenuBottomBar.transform;
        Button("Play", bottom, new Vector3(640f, 150f, 0f), menu.OnPlayNew);
        Button("Rate", bottom, new Vector3(240f, 60f, 0f), menu.onRateUs);
        Button("Leaderboard", bottom, new Vector3(480f, 60f, 0f), leaderboard.OnShowLeaderBoard);
        Button("Sound", bottom, new Vector3(800f, 60f, 0f), menu.OnSoundPressed);
        Button("Music", bottom, new Vector3(1040f, 60f, 0f), menu.OnMusicPressed);

        menu.BackButton = Panel("BackButton", canvas);
        Button("Back", menu.BackButton.transform, new Vector3(60f, 600f, 0f), menu.OnBackPressed);

        // The level screen: Sniper3DLevelManager fills it with a window per level of an episode.
        menu.LevelsEpisode = Panel("LevelsEpisode", canvas);
        // The level manager shares the episode data built above, so each level window reads that
        // data's titles, levels and costs.
        Sniper3DLevelManager levels = menu.LevelsEpisode.gameObject.AddComponent<Sniper3DLevelManager>();
        levels._EpisodeInfo = info;
        // Ten levels per chapter matches each paid or free episode's ten levels and the ten slots
        // below. The empty chapters array gives the manager no chapter entries, rather than null.
        levels.levelsInChapter = 10;
        levels.chapters = new ChaptersInfo[0];
        Label("LevelsTitle", levels.transform, new Vector3(640f, 620f, 0f), "Levels");
        levels.levelPositions = new GameObject[10];
        for (int j = 0; j < 10; j++)
            levels.levelPositions[j] = Obj("Slot" + (j + 1), levels.transform, new Vector3(160f + 240f * (j % 5), 500f - 220f * (j / 5), 0f));
        // Content and LevelButtonContainer are one object, and ContentWindow is its transform.
        levels.Content = levels.LevelButtonContainer = Obj("Content", levels.transform);
        levels.ContentWindow = levels.Content.transform;
        menu.currentLevelPosition = Obj("CurrentLevel", levels.transform);

        // A prefab template rather than a scene object. It is handed to the level manager as
        // LevelButtonPrefab once its parts are in place.
        GameObject window = EngineHost.NewPrefab("LevelWindow");
        Sniper3DLevelWindow windowScript = window.AddComponent<Sniper3DLevelWindow>();
        window.AddComponent<LevelWindowName>();
        windowScript.LevelBtnImage = window.AddComponent<Image>();
        // _LevelButton and Levelbutton are the same Button, and its click goes to the window's
        // OnLevelWindowClicked.
        windowScript._LevelButton = windowScript.Levelbutton = window.AddComponent<Button>();
        windowScript._LevelButton.onClick.AddListener(windowScript.OnLevelWindowClicked);
        windowScript.LevelTitle = window.AddComponent<Text>();
        windowScript.LevelNumber = Label("LevelNumber", window.transform, new Vector3(0f, 40f, 0f), "");
        windowScript.CashReward = Label("CashReward", window.transform, new Vector3(0f, -40f, 0f), "");
        windowScript.spider = Obj("Spider", window.transform);
        windowScript.girl = Label("Girl", window.transform, new Vector3(0f, 70f, 0f), "You are here").gameObject;
        // The spider and the "You are here" label start hidden on the template.
        windowScript.spider.SetActive(false);
        windowScript.girl.SetActive(false);
        levels.LevelButtonPrefab = window;

        menu.LevelScreenBottomBar = Panel("LevelScreenBottomBar", canvas);
        Transform levelBar = menu.LevelScreenBottomBar.transform;
        // The bar's scripts are added to the bar itself inside the calls, so the store button and
        // the play button each call a script living on LevelScreenBottomBar.
        Button("StoreButton", levelBar, new Vector3(240f, 60f, 0f), levelBar.gameObject.AddComponent<LevelScreenBottomBarScript>().OnStoreButton);
        Button("PlayLevel", levelBar, new Vector3(1040f, 60f, 0f), levelBar.gameObject.AddComponent<LevelPlayScript>().OnLevelPlay);

        // The mode screen: a button per episode, shown with its level buttons once the saved level
        // reaches its chapter (ChaptersButton knows the first three).
        menu.LevelModes = Panel("LevelModes", canvas);
        GameModes modes = menu.LevelModes.gameObject.AddComponent<GameModes>();
        ChaptersButton chapters = modes.gameObject.AddComponent<ChaptersButton>();
        // Five episode buttons, but only three locked images and three level groups. This matches
        // the three chapters ChaptersButton has fields for.
        modes.EpisodeButtons = new Button[5];
        GameObject[] locked = new GameObject[3], groups = new GameObject[3];
        for (int i = 0; i < 5; i++)
        {
            // A copy of i for the lambdas. They capture the variable, not its value, so without
            // this copy every button would see i after the loop ends, which is 5.
            int episode = i;
            // Buttons run along one row 250 apart. For example, i = 4 gives x = 1140.
            Vector3 place = new Vector3(140f + 250f * i, 600f, 0f);
            modes.EpisodeButtons[i] = Button("Episode" + (i + 1), modes.transform, place, () => menu.OnEpisode(episode));
            // The same click also selects the chapter, one-based. So Episode1's button calls
            // OnEpisode(0) and Selected_chepter(1).
            modes.EpisodeButtons[i].onClick.AddListener(() => levels.Selected_chepter(episode + 1));
            modes.EpisodeButtons[i].gameObject.AddComponent<Text>().text = info._EpisodeData[i].EpisodeName;
            // Episodes 4 and 5 stay visible and get no locked image or level group.
            if (i >= 3) continue;
            modes.EpisodeButtons[i].gameObject.SetActive(false);
            locked[i] = Bar("Episode" + (i + 1) + "Locked", modes.transform, place).gameObject;
            // Chapter groups are stacked 150 apart from y = 450, so the third group is at y = 150.
            // They start hidden.
            groups[i] = Obj("Chapter" + (i + 1) + "Levels", modes.transform, new Vector3(0f, 450f - 150f * i, 0f));
            groups[i].SetActive(false);
        }
        chapters.Chapter_1_EnabledButton = modes.EpisodeButtons[0].gameObject;
        chapters.Chapter_2_EnabledButton = modes.EpisodeButtons[1].gameObject;
        chapters.Chapter_3_EnabledButton = modes.EpisodeButtons[2].gameObject;
        chapters.Chapter_1_DisabledButton = locked[0];
        chapters.Chapter_2_DisabledButton = locked[1];
        chapters.Chapter_3_DisabledButton = locked[2];
        chapters.Group1 = groups[0];
        chapters.Group2 = groups[1];
        chapters.Group3 = groups[2];

        // Level buttons of the first two chapters; the third chapter's levels are sold with its
        // episode, so its group has none.
        LevelButtonsInitializer grid = modes.gameObject.AddComponent<LevelButtonsInitializer>();
        // isEscapeLevel is set both on the grid and on each level button.
        grid.isEscapeLevel = true;
        grid.levels = new LevelButtonController[20];
        for (int n = 1; n <= 20; n++)
        {
            // Ten buttons per row, 125 apart. For example, n = 13 gives (12 % 10) = 2 and 12 / 10
            // = 1, so x = 320 and y = 300.
            Vector3 at = new Vector3(70f + 125f * ((n - 1) % 10), 450f - 150f * ((n - 1) / 10), 0f);
            // (n - 1) / 10 picks the group. Levels 1–10 go to Chapter1Levels and 11–20 to
            // Chapter2Levels, so index 2 is never reached.
            GameObject root = Obj(n.ToString(), groups[(n - 1) / 10].transform, at);
            LevelButtonController level = grid.levels[n - 1] = root.AddComponent<LevelButtonController>();
            level.level = n;
            level.isEscapeLevel = true;
            level.menu = mainMenu;
            // Both clickable states send OnPlayPressed to the root. That is where the
            // LevelButtonController sits, so either state reaches it by the same path.
            level.activeState = Button("Level" + n, root.transform, at, () => root.SendMessage("OnPlayPressed")).gameObject;
            level.SelectedState = Button("Level" + n, root.transform, at, () => root.SendMessage("OnPlayPressed")).gameObject;
            level.lockedState = Label("Level" + n + "Locked", root.transform, at, n + " (locked)").gameObject;
            level.activeState.AddComponent<Text>().text = n.ToString();
            level.SelectedState.AddComponent<Text>().text = n + " (current)";
            level.Active_Stars = new GameObject[3];
            for (int s = 0; s < 3; s++)
            {
                // Three stars under the button, offset -30, 0 and +30 in x and -40 in y. They are
                // hidden until shown.
                level.Active_Stars[s] = Label("Level" + n + "Star" + (s + 1), root.transform, at + new Vector3(30f * s - 30f, -40f, 0f), "*").gameObject;
                level.Active_Stars[s].SetActive(false);
            }
            // All three states start hidden, so each button starts fully hidden.
            level.activeState.SetActive(false);
            level.SelectedState.SetActive(false);
            level.lockedState.SetActive(false);
        }

        // The gun shop; its wallet shows once the machine-gun category opens.
        NewStoreScript store = menu.StoreMenu = Obj("StoreMenu", canvas).AddComponent<NewStoreScript>();
        store.CategoryScreenUpgrdaesection = Panel("StoreUpgrades", store.transform);
        Label("UpgradesTitle", store.CategoryScreenUpgrdaesection.transform, new Vector3(640f, 620f, 0f), "Gun shop");
        store.GunsModel = Panel("StoreGuns", store.transform);
        store.MachineGunCategory = Obj("MachineGuns", store.GunsModel.transform);
        store.MachineGunCategory.SetActive(false);
        Label("MachineGunsTitle", store.MachineGunCategory.transform, new Vector3(640f, 450f, 0f), "Machine guns");
        Text coins = Label("StoreCoins", store.MachineGunCategory.transform, new Vector3(500f, 550f, 0f), "");
        // The cashbar component is given the coins label and the medalsBar component the cash
        // label. Both labels start empty inside the hidden machine-gun category.
        coins.gameObject.AddComponent<cashbar>().valueText = coins;
        Text cash = Label("StoreCash", store.MachineGunCategory.transform, new Vector3(780f, 550f, 0f), "");
        cash.gameObject.AddComponent<medalsBar>().valueText = cash;
        store.ButtonsCategorySection = Panel("StoreCategories", store.transform);
        Button("MachineGun", store.ButtonsCategorySection.transform, new Vector3(150f, 450f, 0f), store.OnMachineGun);
        store.MachineBottomBar = Panel("StoreBottomBar", store.transform);

        // Energy: it opens when a play finds none, or from the top bar; closing goes to the main menu.
        menu.Energy = Panel("Energy", canvas);
        // The level manager is given this panel's GetMoreEnergyScript, so a play without energy
        // can open the very panel the top bar opens.
        GetMoreEnergyScript energy = levels.getMoreEnergy = menu.Energy.gameObject.AddComponent<GetMoreEnergyScript>();
        Label("EnergyInfo", energy.transform, new Vector3(640f, 500f, 0f), "Energy refills over time");
        energy.EnergyBar = Bar("EnergyPanelBar", energy.transform, new Vector3(640f, 400f, 0f));
        energy.EnergyValue = Label("EnergyValue", energy.transform, new Vector3(640f, 350f, 0f), "");
        // The close button first lets input through again. Then its two added listeners slide the
        // panel out and set up the main menu.
        Button close = Button("EnergyClose", energy.transform, new Vector3(640f, 200f, 0f), () => menu.SetIgnoreInput(false));
        close.onClick.AddListener(menu.Energy.OutAnimation);
        close.onClick.AddListener(menu.InitiateMainMenu);

        GameObject rate = Obj("RatePanel", canvas);
        // RateUs gets the same two places as the other panels but is built by hand. It starts
        // inactive and is not in the closing loop; "Later" only deactivates it.
        menu.RateUs = rate.AddComponent<AnimateTweenUsingPositionArray>();
        menu.RateUs.Positions = new[] { Vector3.zero, BelowScreen };
        Label("RateText", rate.transform, new Vector3(640f, 400f, 0f), "Enjoying the game? Rate us!");
        Button("RateLater", rate.transform, new Vector3(640f, 300f, 0f), () => rate.SetActive(false));
        rate.SetActive(false);

        menu.ComingSoon = Panel("ComingSoon", canvas);
        menu.ComingSoon.gameObject.AddComponent<ComingSoonNewLevels>();
        Label("ComingSoonText", menu.ComingSoon.transform, new Vector3(640f, 400f, 0f), "New levels coming soon");

        menu.LevelUp = Panel("LevelUp", canvas);
        LevelUpScript levelUp = menu.LevelUp.gameObject.AddComponent<LevelUpScript>();
        levelUp.levelUpSound = Sound(levelUp.gameObject, "LevelUp", 1f);
        // The level-up panel holds the coming-soon panel's object. The coming-soon OK button,
        // built on that panel, calls back into LevelUpScript.
        levelUp.ComingSoon = menu.ComingSoon.gameObject;
        Label("LevelUpTitle", levelUp.transform, new Vector3(640f, 500f, 0f), "Level up!");
        levelUp._LevelNo = Label("LevelUpNumber", levelUp.transform, new Vector3(640f, 420f, 0f), "");
        levelUp.levelUpReward = Label("LevelUpReward", levelUp.transform, new Vector3(640f, 360f, 0f), "");
        Button("Proceed", levelUp.transform, new Vector3(640f, 250f, 0f), levelUp.OnProceed);
        Button("ComingSoonOk", menu.ComingSoon.transform, new Vector3(640f, 300f, 0f), levelUp.ComingSoonClicked);

        // Coins and cash packs: nothing is sold here.
        menu.IAPScreen = Panel("IAPScreen", canvas);
        IAPScreenManager iap = menu.IAPScreen.gameObject.AddComponent<IAPScreenManager>();
        // The coins and cash tabs are panels too but stay out of the closing loop. So only the
        // packs panels begin below the screen.
        iap.CoinsButton = Panel("CoinsTab", iap.transform);
        Button("GetCoins", iap.CoinsButton.transform, new Vector3(440f, 500f, 0f), menu.OnIAPGetCoins);
        iap.CashButton = Panel("CashTab", iap.transform);
        Button("GetCash", iap.CashButton.transform, new Vector3(840f, 500f, 0f), menu.OnIAPGetCash);
        iap.CoinsPanel = Panel("CoinsPanel", iap.transform);
        Label("CoinPacks", iap.CoinsPanel.transform, new Vector3(640f, 400f, 0f), "Coin packs: the store is closed");
        iap.CashPanel = Panel("CashPanel", iap.transform);
        Label("CashPacks", iap.CashPanel.transform, new Vector3(640f, 400f, 0f), "Cash packs: the store is closed");
        // Closing the IAP screen calls OnBackButtonPressed, which is not the OnBackPressed used by
        // the Back button.
        Button("IAPClose", iap.transform, new Vector3(1200f, 600f, 0f), menu.OnBackButtonPressed);

        // Every panel listed here begins at BelowScreen. Their Positions[0] still holds the place
        // on the screen that their tween goes to.
        foreach (AnimateTweenUsingPositionArray panel in new[] { menu.BackButton, menu.LevelsEpisode, menu.LevelScreenBottomBar, menu.LevelModes,
            store.CategoryScreenUpgrdaesection, store.GunsModel, store.ButtonsCategorySection, store.MachineBottomBar, menu.Energy, menu.ComingSoon,
            menu.LevelUp, menu.IAPScreen, iap.CoinsPanel, iap.CashPanel })
            panel.transform.localPosition = BelowScreen;
    }
}

// Names a level window by its level ("LevelWindow6") once the level manager has set it, so each
// window can be clicked by name.
public class LevelWindowName : MonoBehaviour
{
    void Start()
    {
        // LevelID counts from zero, so a window with LevelID 5 is named "LevelWindow6".
        name = "LevelWindow" + (GetComponent<Sniper3DLevelWindow>().LevelID + 1);
    }
}
