// The engine's part for the game's scenes: a builder for each scene the code loads makes, from
// placeholder objects with no art, the objects that scene's scripts look up, with the inspector
// values their code and comments call for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrateLor.ParticleSystems;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Register maps scene names to builder methods. Every builder first calls Persistent and
    /// Camera. The level and challenge builders call Battle, which fills the static prefab fields
    /// that Enemy, Boss, Ship and Gun read, so Battle must run before those helpers.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The pools each level's spawner asks enemyPool for, besides the shared ones.</summary>
        static readonly string[][] levelPools =
        {
            new[] { "one enemy", "silver enemy", "black big enemy", "goldenenemy" },
            new[] { "blueenemy" },
            new[] { "blueenemy", "cluster_bomb_0", "orangeenemy" },
            new[] { "red enemy", "silver enemy" },
            new[] { "blueenemy", "brownenemy", "purple enemy", "red enemy" },
            new[] { "blueenemy", "cluster_bomb_0", "cluster_bomb_blue", "greenenemy" },
            new[] { "blueenemy", "cluster_bomb_0", "pinkenemy" },
            new[] { "blueenemy", "enemy2" },
            new[] { "cluster_bomb_0", "cluster_bomb_1", "cluster_bomb_blue", "red enemy", "redwhiteenemy" },
            new[] { "blueenemy", "lightblueenemy" },
        };

        /// <summary>Where each level's spawner takes the boss warning and the boss from its enemy1 array.</summary>
        static readonly int[] warningIndex = { 10, 10, 11, 9, 8, 10, 11, 11, 11, 9 };
        /// <summary>
        /// Both tables are indexed by level number minus one and point into the 13-slot wave Level
        /// builds. Level 2, for example, puts the warning at slot 10 and the boss at slot 12, so
        /// slot 11 stays an ordinary enemy.
        /// </summary>
        static readonly int[] bossIndex = { 9, 12, 12, 10, 9, 11, 12, 12, 12, 10 };

        /// <summary>
        /// Filled by Battle on every level or challenge load and read by the helpers below, so they
        /// always hold the prefabs of the battle scene built most recently.
        /// </summary>
        static GameObject stars, explosion, effect, enemyBullet, enemyShot, playerBullet, rocket;

        /// <summary>
        /// Scene names are used exactly as given here, including "chalenge", and must match what
        /// the game's scripts load.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("menu", Menu);
            Engine.AddScene("levelselect", LevelSelectScene);
            Engine.AddScene("armory", Armory);
            Engine.AddScene("upgrade", Upgrade);
            Engine.AddScene("shop", Shop);
            Engine.AddScene("chalenge", Challenge);
            for (int n = 1; n <= 10; n++)
            {
                // Copies n because a C# for-loop variable is shared by all lambdas; capturing n
                // directly would give every level scene Level(11).
                int level = n;
                Engine.AddScene("level" + n, () => Level(level));
            }
        }

        /// <summary>
        /// The tag is set at creation. The position is local to the parent, or world when there is
        /// no parent. With active false the object is made inactive straight away.
        /// </summary>
        static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
        {
            var g = new GameObject(name) { tag = tag };
            g.transform.parent = parent?.transform;
            g.transform.localPosition = new Vector3(x, y);
            g.SetActive(active);
            return g;
        }

        /// <summary>
        /// A width of 0 adds no collider; any positive width adds a box of width by height.
        /// </summary>
        static GameObject Prefab(string name, string tag = "Untagged", float width = 0, float height = 0)
        {
            var g = Engine.Prefab(name);
            g.tag = tag;
            if (width > 0) Box(g, width, height);
            return g;
        }

        /// <summary>
        /// offsetY moves the box along the object's y axis. The laser's 0.6 by 20 box with offset
        /// 10 spans from y 0 to y 20, entirely above its origin.
        /// </summary>
        static void Box(GameObject g, float width, float height, float offsetY = 0)
        {
            var box = g.AddComponent<Collider2D>();
            box.size = new Vector2(width, height);
            box.offset = new Vector2(0, offsetY);
        }

        /// <summary>
        /// The listener is persistent, with an optional string argument, as a button wired in the
        /// inspector would have.
        /// </summary>
        static Button UIButton(string name, GameObject parent, Object target, string method, string argument = null)
        {
            var button = Make(name, parent).AddComponent<Button>();
            button.onClick.AddPersistentListener(target, method, argument);
            return button;
        }

        /// <summary>
        /// Each such object gets a SpriteRenderer and then the script T, which is returned.
        /// </summary>
        static T Sprite<T>(string name, GameObject parent = null) where T : Component, new()
        {
            var g = Make(name, parent);
            g.AddComponent<SpriteRenderer>();
            return g.AddComponent<T>();
        }

        static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();
        /// <summary>
        /// A clip that carries only a name.
        /// </summary>
        static AudioClip Clip(string name) => new AudioClip { name = name };

        /// <summary>An inspector value of a private [SerializeField] field.</summary>
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>
        /// Marks the prefab DontDestroyOnLoad and returns it, so it outlives scene changes.
        /// </summary>
        static GameObject Keep(GameObject prefab)
        {
            Object.DontDestroyOnLoad(prefab);
            return prefab;
        }

        /// <summary>The objects the first scene makes and keeps: made once.</summary>
        static void Persistent()
        {
            // Every scene builder calls this, so whichever scene loads first makes these objects.
            // Once a BackButton singleton instance exists, later loads return here and nothing is
            // duplicated. The back button is made first, before anything else here.
            if (Singleton<BackButton>.instance) return;
            var back = Make("Back Button").AddComponent<BackButton>();
            back.isPersistant = true;
            // Resume, Replay and Menu each get the pause menu itself as menudestroy and one flag
            // telling them which action to take.
            var pauseMenu = Keep(Prefab("Pause Menu"));
            PauseButton("Resume", pauseMenu, pauseMenu).resume = true;
            PauseButton("Replay", pauseMenu, pauseMenu).replay = true;
            PauseButton("Menu", pauseMenu, pauseMenu).menu = true;
            back.pauseMenu = pauseMenu;
            // The exit panel is kept across scene loads like the pause menu.
            back.exitGamePanel = Keep(Prefab("Exit Panel"));
            var adverts = Make("Ads");
            var adsScript = adverts.AddComponent<ads>();
            adsScript.isPersistant = true;
            adsScript.unityAdId = "1234567";
            adverts.AddComponent<UnityAds>();
            Make("Ad Script").AddComponent<AdScript>().isPersistant = true;
            var audio = Make("Audio Manager");
            audio.AddComponent<AudioSource>();
            var manager = audio.AddComponent<audiomanager>();
            manager.isPersistant = true;
            manager.upgradeButtonSound = Clip("upgrade");
        }

        /// <summary>
        /// Gives the button a Renderer and a pause component whose menudestroy is the given object;
        /// callers set the flag that picks the action.
        /// </summary>
        static pause PauseButton(string name, GameObject parent, GameObject menu)
        {
            var g = Make(name, parent);
            g.AddComponent<Renderer>();
            var button = g.AddComponent<pause>();
            button.menudestroy = menu;
            return button;
        }

        /// <summary>
        /// The camera sits at z -10, behind the z 0 plane everything else is made on. The Perlin
        /// noise is on the Background child, so the background drifts and tilts while the camera
        /// stays still. Its position moves by 0.3 in x and y, and its rotation only about z, by 3.
        /// </summary>
        static void Camera()
        {
            var cam = Make("Main Camera", tag: "MainCamera");
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<UnityEngine.Camera>();
            var noise = Make("Background", cam).AddComponent<TransformNoise>();
            noise.positionNoise = new PerlinNoiseXYZ { amplitude = new Vector3(0.3f, 0.3f, 0), frequency = new Vector3(0.2f, 0.2f, 0) };
            noise.rotationNoise = new PerlinNoiseXYZ { amplitude = new Vector3(0, 0, 3), frequency = new Vector3(0, 0, 0.1f) };
        }

        static void Menu()
        {
            Persistent();
            Camera();
            Make("Time").AddComponent<Test>();
            var canvas = Make("Canvas");
            Make("GUF2", canvas);
            // Starts inactive; the store and all seven menu sprites share this one loading object.
            var loading = Make("Loading", canvas, active: false);
            var buttons = Make("Main Menu").AddComponent<MainMenuButtons>();
            var moreGames = Make("More Games Panel", canvas, active: false);
            UIButton("Bubble Shooter", moreGames, buttons, "BubbleShooter");
            UIButton("Magic Potion Smash", moreGames, buttons, "MagicPotionSmash");
            UIButton("More Games Back", moreGames, buttons, "MoreGamesBackButton");
            buttons.moreGamesPanel = moreGames;
            UIButton("Play", canvas, buttons, "ChangeSceneToLevelSelect");
            UIButton("Armory", canvas, buttons, "ChangeSceneToArmory");
            UIButton("Upgrade", canvas, buttons, "ChangeSceneToUpgrade");
            // Only the Challenge button is stored on MainMenuButtons.
            buttons.ChallengeBtn = UIButton("Challenge", canvas, buttons, "ChallengeButton");
            UIButton("Rate", canvas, buttons, "RateButton");
            UIButton("More Games", canvas, buttons, "MoreGamesPanelButton");
            var store = Make("Store").AddComponent<IAPPurchase>();
            store.loadScreen = loading;
            UIButton("Shop", canvas, store, "ShopButton");
            var promotion = Make("Promotion", canvas);
            // The older sprite menu: seven sprites that share the same panels, each with exactly
            // one flag set by its lambda.
            foreach (var (name, set) in new (string, Action<mainmenu>)[]
            {
                ("Play Sprite", m => m.play = true), ("Armory Sprite", m => m.armor = true), ("Upgrade Sprite", m => m.update = true),
                ("Challenge Sprite", m => m.challenge = true), ("Rate Sprite", m => m.rate = true), ("More Sprite", m => m.more = true),
                ("Challenge Lock", m => m.loock = true),
            })
            {
                var sprite = Sprite<mainmenu>(name);
                sprite.moreGamesPanel = moreGames;
                sprite.loadImage = loading;
                sprite.load = Prefab("Load");
                sprite.promotionButton = promotion;
                // Length 11, so indices 1 to 10 can match level numbers directly.
                sprite.level = new bool[11];
                set(sprite);
            }
        }

        static void LevelSelectScene()
        {
            Persistent();
            Camera();
            var canvas = Make("Canvas");
            var select = Make("Level Select").AddComponent<LevelSelect>();
            // Ten level panels, all inactive at first; panel i holds the child "Lock i+1", so
            // index 0 is "Level 1" with "Lock 1".
            select.levels = Enumerable.Range(1, 10).Select(i => Make("Level " + i, canvas, active: false)).ToArray();
            select.levelLockText = select.levels.Select((level, i) => Make("Lock " + (i + 1), level)).ToArray();
            // Medals needed per level, in level order: level 1 needs 0 and level 10 needs 27.
            select.medalsRequired = new[] { 0, 1, 2, 5, 8, 11, 14, 18, 21, 27 };
            // The three difficulty selectors start inactive.
            select.selector = new[] { "Easy", "Medium", "Hard" }.Select(d => Make(d + " Selector", canvas, active: false)).ToArray();
            select._easyDifficultyButton = UIButton("Easy", canvas, select, "SetDifficultyEasy");
            select._mediumDifficultyButton = UIButton("Medium", canvas, select, "SetDifficultyMedium");
            select._hardDifficultyButton = UIButton("Hard", canvas, select, "SetDifficultyHard");
            // Left and Right call the same method and pass "left" or "right" as its argument.
            UIButton("Left", canvas, select, "ChangeLevel", "left");
            UIButton("Right", canvas, select, "ChangeLevel", "right");
            select.playButton = UIButton("Play", canvas, select, "PlayButtonClicked");
            UIButton("Back", canvas, select, "BackButton");
            select.levelNumber = Label("Level Number", canvas);
            select.loadingScreen = Make("Loading", canvas, active: false);
            var prompt = Make("Rate Prompt", canvas, active: false);
            // Two sprites, one with rate true and later false and the other the reverse; both
            // point rateus at the prompt they sit in.
            foreach (var (name, rate) in new[] { ("Rate Us Now", true), ("Rate Us Later", false) })
            {
                var button = Sprite<Rateus>(name, prompt);
                button.rate = rate;
                button.later = !rate;
                button.rateus = prompt;
            }
            // The older sprite icons, unlocked by the saved "level".
            var locks = Enumerable.Range(2, 9).Select(i => Make("Icon Lock " + i, canvas)).ToArray();
            // Each icon's level array is true only at its own number; icon 4, for example, has
            // level[4] set and the rest false.
            for (int i = 1; i <= 10; i++)
            {
                var icon = Sprite<levelicon>("Level Icon " + i, canvas);
                icon.level = new bool[11];
                icon.level[i] = true;
                icon.levels = locks;
                icon.rate = prompt;
            }
        }

        static void Armory()
        {
            Persistent();
            Camera();
            var canvas = Make("Canvas");
            var shop = Make("Ship Select").AddComponent<ShipSelect>();
            var names = new[] { "Player", "Player 1", "Player 2", "Player 3" };
            // Four ships named after the ship holders Battle makes; only the first starts active.
            shop.playerShip = names.Select((name, i) => Make(name, canvas, active: i == 0)).ToArray();
            // The private bought field gets four false entries, one per ship.
            Set(shop, "bought", new bool[4]);
            // Equipped and Select both call SelectShip.
            shop.equippedButton = UIButton("Equipped", canvas, shop, "SelectShip").gameObject;
            shop.buyButton = UIButton("Buy", canvas, shop, "BuyShip").gameObject;
            shop.selectbutton = UIButton("Select", canvas, shop, "SelectShip").gameObject;
            shop.notEnoughResourcesText = Make("Not Enough Stars", canvas, active: false);
            UIButton("Left", canvas, shop, "ChangeShipToSelect", "left");
            UIButton("Right", canvas, shop, "ChangeShipToSelect", "right");
            UIButton("Back", canvas, shop, "BackButtonClick");

            // The older sprite version of the ship shop, its level row, and the ship locks.
            var row = Make("Spaceships");
            var oldEquipped = Make("Old Equipped");
            var oldSelect = Make("Old Select");
            var oldBuy = Make("Old Buy");
            var oldNotEnough = Make("Old Not Enough Stars", active: false);
            // Five arrows share the row object, the ship names and the old buttons; each sets only
            // its own flag.
            foreach (var (name, set) in new (string, Action<selectionarrows>)[]
            {
                ("Arrow Left", a => a.left = true), ("Arrow Right", a => a.right = true), ("Arrow Select", a => a.select = true),
                ("Arrow Buy", a => a.buy = true), ("Arrow Back", a => a.back = true),
            })
            {
                var arrow = Sprite<selectionarrows>(name);
                arrow.spaceships = row;
                arrow.shipeNames = names;
                arrow.equippedBtn = oldEquipped;
                arrow.selectBtn = oldSelect;
                arrow.buyButton = oldBuy;
                arrow.notEnoughStars = oldNotEnough;
                set(arrow);
            }
            // The level row is shared by the gem buyer and the two row arrows.
            var levelRow = Make("Level Row");
            var gems = Sprite<buy>("Gem Buy");
            gems.spaceships = levelRow;
            gems.notgemstext = Make("No Gems", active: false);
            foreach (var side in new[] { "Left", "Right" })
            {
                var arrow = Sprite<Levelsarrow>("Row " + side);
                arrow.spaceships = levelRow;
                // Exactly one of left and right is true for each arrow.
                arrow.left = side == "Left";
                arrow.right = side == "Right";
            }
            // Three ship locks, each with a different discard flag.
            Sprite<playerlock>("Ship Lock 1").discard = true;
            Sprite<playerlock>("Ship Lock 2").discard1 = true;
            Sprite<playerlock>("Ship Lock 3").discard2 = true;
        }

        static void Upgrade()
        {
            Persistent();
            Camera();
            var canvas = Make("Canvas");
            var upgrades = Make("Upgrades").AddComponent<Upgrades>();
            // Six upgrade buttons in this order, each built from a display name and the Upgrades
            // method it calls.
            upgrades.PowerUps = new[]
            {
                ("Assist", "AssistUpgrade"), ("Attack Power", "AttackPowerUpgrade"), ("Attack Power 2", "AttackPower_2_Upgrade"),
                ("Shield Time", "ShieldTimeUpgrade"), ("Max Attack", "MaxAttackUpgrade"), ("Boost Power", "BoostPowerUpgrade"),
            }.Select(b => UIButton(b.Item1, canvas, upgrades, b.Item2)).ToArray();
            upgrades.notifyText = Label("Notify", canvas);
            UIButton("Back", canvas, upgrades, "BackButton");
            // The wallet shows the current stars and medals through two labels.
            var wallet = Make("Wallet", canvas).AddComponent<textshow>();
            wallet.currentStarsShop = true;
            wallet.currentStars = Label("Stars", canvas);
            wallet.currentMedals = Label("Medals", canvas);
        }

        static void Shop()
        {
            Persistent();
            Camera();
            var canvas = Make("Canvas");
            var store = Make("Store").AddComponent<IAPPurchase>();
            store.loadScreen = Make("Loading", canvas, active: false);
            // Both purchase buttons call BuyProduct and pass the product id as the argument.
            UIButton("Remove Ads", canvas, store, "BuyProduct", "remove_ads");
            UIButton("Stars Pack", canvas, store, "BuyProduct", "stars_pack");
            UIButton("Back", canvas, store, "BackButton");
        }

        static void Level(int n)
        {
            Battle();
            // Keys starting with "cluster" become Cluster prefabs. Every other key becomes an
            // Enemy of kind 0 with 3 health, except "black big enemy" with 8 and "goldenenemy"
            // with 12. Level 3, for example, pools blueenemy (3), a cluster bomb and orangeenemy
            // (3).
            var pools = levelPools[n - 1].Select(key => key.StartsWith("cluster") ? Cluster(key) : Enemy(key, key == "black big enemy" ? 8 : key == "goldenenemy" ? 12 : 3, 0));
            // The four shared prefabs come first, followed by the level's own; level 1's pool
            // therefore holds eight prefabs.
            Make("Enemy Pool").AddComponent<enemyPool>().prefabs = new[] { stars, explosion, enemyBullet, EnemyBullet("enemybullet 2") }.Concat(pools).ToArray();
            // The non-special slots are enemies named "enemy i" with 2 + i % 4 health and kind i %
            // 3. In level 1, slot 5 has 3 health and kind 2, slot 9 is the boss with 40 + 10 × 1 =
            // 50 health, and slot 10 is the warning.
            var wave = new GameObject[13];
            for (int i = 0; i < wave.Length; i++)
                wave[i] = i == warningIndex[n - 1] ? Effect("Warning") : i == bossIndex[n - 1] ? Boss(40 + 10 * n, 3.67f) : Enemy("enemy " + i, 2 + i % 4, i % 3);
            // In level 1 only, slot 7 (5 health, kind 1) also gets circlemovement.
            if (n == 1) wave[7].AddComponent<circlemovement>();
            // Spawner types differ per level and are found by name in the "Game" assembly:
            // "enemyspawn" for level 1 and, for example, "enemyspawner4" for level 4. The wave is
            // then written to each type's enemy1 field by reflection.
            var spawnerType = Type.GetType((n == 1 ? "enemyspawn" : "enemyspawner" + n) + ", Game");
            var spawner = Make("Spawner", y: 9).AddComponent(spawnerType);
            spawnerType.GetField("enemy1").SetValue(spawner, wave);
        }

        static void Challenge()
        {
            Battle();
            Make("Enemy Pool").AddComponent<enemyPool>().prefabs = new[] { stars, explosion, enemyBullet };
            // Eleven slots: slot 0 is an ordinary 3-health enemy, slots 1 to 9 are stationary
            // bossone shooters, and slot 10 is an 850-health Boss.
            var bosses = new GameObject[11];
            bosses[0] = Enemy("Challenger", 3, 0);
            for (int i = 1; i <= 9; i++)
            {
                // Tagged "boss1" with a 3 by 2 box.
                var boss = Prefab("Challenge Boss " + i, "boss1", 3, 2);
                var shooter = boss.AddComponent<bossone>();
                shooter.bulet = enemyShot;
                shooter.turet = Make("Turret", boss, y: -1);
                // The turret sits one unit below the boss and is turned 180 degrees about z.
                shooter.turet.transform.rotation = Quaternion.Euler(0, 0, 180);
                shooter.dieexplosion = effect;
                shooter.starsobject = stars;
                bosses[i] = boss;
            }
            // Boss always names and tags its object "Boss" and "enemy", so the final boss is
            // renamed and retagged here. With iniwait 1 it has no descent time.
            bosses[10] = Boss(850, 1);
            bosses[10].name = "Final Boss";
            bosses[10].tag = "boss1";
            // The challenge's bosses do not move, so they come in inside the screen.
            Make("Spawner", y: 5).AddComponent<challenge>().enemy1 = bosses;
        }

        /// <summary>What every level and the challenge share: HUD, the ship's spawner, pause, pick-ups.</summary>
        static void Battle()
        {
            // Enemy and Boss read stars, effect and enemyShot, and Ship reads playerBullet and
            // rocket. All of these are assigned below before the first Ship call.
            Persistent();
            Camera();
            stars = Prefab("Stars", "star", 0.5f, 0.5f);
            stars.AddComponent<SpriteRenderer>();
            stars.AddComponent<offscreendestroy>().force = 1.5f;
            explosion = Prefab("dieexplosion");
            // The explosion's selfdestroy points at the explosion itself, and its Animator is set
            // to call SelfDestroy at eventTime 0.5.
            explosion.AddComponent<selfdestroy>().explosion = explosion;
            var clip = explosion.AddComponent<Animator>();
            clip.eventTime = 0.5f;
            clip.eventMethod = "SelfDestroy";
            // The death effect that every Enemy and each challenge boss uses.
            effect = Effect("Explosion");
            enemyBullet = EnemyBullet("enemybullet");
            // The shot the enemies instantiate, where the pooled ones carry bulletone.
            enemyShot = Prefab("Enemy Shot", "enemybullet1", 0.3f, 0.3f);
            // Destroyer and bossone instantiate this shot; the pooled enemy bullets are a separate
            // prefab.
            enemyShot.AddComponent<bullet>().enemybulit = true;
            enemyShot.AddComponent<bulletdestroy>();
            playerBullet = Prefab("Player Bullet", "bullet1", 0.2f, 0.5f);
            playerBullet.AddComponent<bullet>().playerbulit = true;
            playerBullet.AddComponent<rockettag>();
            rocket = Prefab("Rocket", "rocket", 0.3f, 0.6f);
            rocket.AddComponent<bullet>().rocket = true;

            var canvas = Make("Canvas", tag: "Canvas");
            var ui = canvas.AddComponent<GamePlayUIManger>();
            ui.firstLifeIcon = Make("Life 1", canvas);
            ui.secondLifeIcon = Make("Life 2", canvas);
            // The victory prefab holds its buttons in an inactive child, which the enable
            // component lists.
            var victory = Prefab("Victory");
            var victoryButtons = Make("Victory Buttons", victory, active: false);
            // Both victory buttons point menudestroy at the victory prefab.
            PauseButton("Victory Replay", victoryButtons, victory).replay = true;
            PauseButton("Victory Continue", victoryButtons, victory)._menuForGameOver = true;
            victory.AddComponent<enable>().child = new[] { victoryButtons };
            ui.victoryPanel = victory;
            var havingFun = Make("Having Fun Panel", canvas, active: false);
            UIButton("Having Fun Yes", havingFun, ui, "ShowRateUsPanel");
            UIButton("Having Fun No", havingFun, ui, "HideHavingFunPanel");
            var rateUs = Make("Rate Us Panel", canvas, active: false);
            UIButton("Rate Now", rateUs, ui, "GoToLinkGUF2");
            UIButton("Rate Later", rateUs, ui, "HideRateUsPanel");
            // All three rate-related panels start inactive and are kept together in one list.
            ui.rateUsPanels = new List<GameObject> { havingFun, rateUs, Make("Rate Us Background", canvas, active: false) };

            // Show reads the TextMesh text first, so these three HUD counters appear in its texts
            // line.
            Make("Points", canvas).AddComponent<TextMesh>().gameObject.AddComponent<textshow>().point = true;
            Make("Score", canvas).AddComponent<TextMesh>().gameObject.AddComponent<textshow>().score = true;
            Make("Enemies", canvas).AddComponent<TextMesh>().gameObject.AddComponent<textshow>().enemy = true;
            Label("Stars Count", canvas).gameObject.AddComponent<health>().up = true;
            Label("Max Attacks", canvas).gameObject.AddComponent<health>().down = true;
            Make("Point Bar", canvas).AddComponent<guiposition>().pointbar = true;

            // Each HUD button is an Image with a restart component; its Button's persistent
            // listener calls a method on that component.
            var pauseButton = Make("Pause", canvas);
            pauseButton.AddComponent<Image>();
            var pauser = pauseButton.AddComponent<restart>();
            pauser.pause = true;
            pauseButton.AddComponent<Button>().onClick.AddPersistentListener(pauser, "press");
            var attackButton = Make("Max Attack", canvas);
            attackButton.AddComponent<Image>();
            var attack = attackButton.AddComponent<restart>();
            // A 9 by 1 shot prefab.
            attack.maxatt = Prefab("Max Attack Shot", "maxattack", 9, 1);
            attack.maxatt.AddComponent<maxattack>();
            attackButton.AddComponent<Button>().onClick.AddPersistentListener(attack, "maxattack");

            // One holder prefab per ship, under the same four names the Armory uses.
            var spawner = Make("Player Spawner", y: -6).AddComponent<playerenter>();
            spawner.playerinit = Effect("Ship Entry");
            spawner.player = Ship("Player");
            spawner.player1 = Ship("Player 1");
            spawner.player2 = Ship("Player 2");
            spawner.player3 = Ship("Player 3");
            spawner.gameover = Prefab("Game Over");
            // Both game-over buttons point menudestroy at the game-over prefab.
            PauseButton("Game Over Replay", spawner.gameover, spawner.gameover).replay = true;
            PauseButton("Game Over Menu", spawner.gameover, spawner.gameover)._menuForGameOver = true;
            spawner.extraLifeMenu = Prefab("Extra Life");
            // Each extra-life button calls its spawner method first and then deactivates the menu,
            // in the order the listeners are added.
            foreach (var (name, method) in new[] { ("Extra Life Yes", "YesButtonPressedExtraLifeAd"), ("Extra Life No", "NoButtonPressedExtraLifeAd") })
                UIButton(name, spawner.extraLifeMenu, spawner, method).onClick.AddPersistentListener(spawner.extraLifeMenu, "SetActive", "false");

            var music = Make("Background Sound");
            music.AddComponent<AudioSource>();
            music.AddComponent<bgsound>().bossWarningSound = Clip("boss warning");

            // Placed at y 9, the same height as the enemy spawner.
            var pickups = Make("Power Ups", y: 9).AddComponent<powerups>();
            pickups.bulletpower = Falling("Bullet Power", "bulletpower");
            pickups.sheildpower = Falling("Shield Power", "sheildpower");
            pickups.incbulletpowerup = Falling("Special Power", "incbulletpowerup");
            // Asteroids are tagged "enemy1" like cluster bombs and swap between two named sprites.
            pickups.asteroids = Prefab("Asteroid", "enemy1", 1, 1);
            pickups.asteroids.AddComponent<SpriteRenderer>();
            var rock = pickups.asteroids.AddComponent<changesprite>();
            rock.sprite = new[] { new Sprite { name = "asteroid a" }, new Sprite { name = "asteroid b" } };
            rock.smoke = Effect("Smoke");
        }

        /// <summary>The ship under its holder: dying destroys the holder.</summary>
        static GameObject Ship(string name)
        {
            // The Player tag is on the inner ship, not the holder; Show finds the ship through
            // that tag.
            var holder = Prefab(name);
            var ship = Make("Ship", holder, tag: "Player");
            ship.AddComponent<SpriteRenderer>();
            ship.AddComponent<AudioSource>();
            ship.AddComponent<PolygonCollider2D>();
            ship.AddComponent<Animator>();
            Make("Health Text", ship).AddComponent<TextMesh>();
            // Fire intervals are 0.15 and 0.08 for bullets and 0.25 for rockets; only Gun 1 starts
            // active.
            var guns = new[] { Gun("Gun 1", ship, playerBullet, 0.15f), Gun("Gun 2", ship, playerBullet, 0.08f), Gun("Gun 3", ship, rocket, 0.25f) };
            guns[1].SetActive(false);
            guns[2].SetActive(false);
            // The side guns are not part of bulit.
            Gun("Side Guns", ship, playerBullet, 0.3f).AddComponent<sideguns>();
            var laser = Prefab("Laser", "laser");
            // The 0.6 by 20 box with offset 10 runs straight up from the laser's origin.
            Box(laser, 0.6f, 20, 10);
            laser.AddComponent<bullet>().laser = true;
            var controls = ship.AddComponent<dragobject>();
            // Four entries: the three guns at indices 0 to 2 and the laser at index 3.
            controls.bulit = guns.Append(laser).ToArray();
            controls.dieexplosion = Effect("Ship Explosion");
            controls.sheild = Prefab("Shield", "sheild", 2, 2);
            controls.sheild.AddComponent<shield>();
            controls.laser = Clip("shot");
            controls.coinCollectionSound = Clip("coin");
            controls.powerUpSound = Clip("power-up");
            ship.AddComponent<newmove>();
            return holder;
        }

        static GameObject Gun(string name, GameObject ship, GameObject shot, float interval)
        {
            // Each gun sits 0.6 above the ship's centre.
            var gun = Make(name, ship, y: 0.6f);
            var shooter = gun.AddComponent<UbhShooter>();
            shooter.bulletPrefab = shot;
            shooter.interval = interval;
            return gun;
        }

        static GameObject Effect(string name)
        {
            var g = Prefab(name);
            g.AddComponent<destroywarning>();
            return g;
        }

        static GameObject Falling(string name, string tag)
        {
            // Pick-ups have a 0.8 by 0.8 box and offscreendestroy force 2, compared with 1.5 for
            // stars.
            var g = Prefab(name, tag, 0.8f, 0.8f);
            g.AddComponent<offscreendestroy>().force = 2;
            return g;
        }

        static GameObject EnemyBullet(string name)
        {
            // Pooled enemy bullets carry bulletone and share the "enemybullet1" tag with the
            // instantiated shot.
            var g = Prefab(name, "enemybullet1", 0.3f, 0.3f);
            g.AddComponent<bulletone>();
            return g;
        }

        static GameObject Cluster(string name)
        {
            // Cluster bombs have a 1 by 1 box, the "enemy1" tag and moveSpeed 0.05.
            var g = Prefab(name, "enemy1", 1, 1);
            g.AddComponent<SpriteRenderer>();
            g.AddComponent<cluster>().moveSpeed = 0.05f;
            return g;
        }

        /// <summary>kind 0 fires single shots, 1 three-way spreads, 2 bursts of five.</summary>
        static GameObject Enemy(string name, float health, int kind)
        {
            // Every enemy has a 1 by 1 box and the "enemy" tag, with a health bar above it, a gun
            // point below it and a separate sprite child for colouring.
            var enemy = Prefab(name, "enemy", 1, 1);
            enemy.AddComponent<SpriteRenderer>();
            var look = Make("Sprite", enemy);
            look.AddComponent<Renderer>();
            var d = enemy.AddComponent<Destroyer>();
            d.count = health;
            d.bulet = enemyShot;
            d.colorsprite = look;
            d.bar = Make("Health Bar", enemy, y: 0.7f);
            d.instpoint = Make("Gun", enemy, y: -0.6f);
            d.dieexplosion = effect;
            d.starsobject = stars;
            d.movego = true;
            d.iniwait = 3;
            d.afterwait = 2;
            // movementSpeed is a private field, so it is set by reflection; Boss halves it.
            Set(d, "movementSpeed", 0.04f);
            // Kind 0 sets only enemey1, kind 1 sets enemey1 and enemey3, and kind 2 sets enemey2
            // and movement.
            d.enemey1 = kind != 2;
            d.enemey3 = kind == 1;
            d.enemey2 = d.movement = kind == 2;
            // Only the pooled key "goldenenemy" produces a golden enemy.
            d.golden = name == "goldenenemy";
            return enemy;
        }

        /// <summary>Comes down for iniwait - 1 seconds, then stays and fires.</summary>
        static GameObject Boss(float health, float iniwait)
        {
            // A boss starts as a kind-1 enemy and is then enlarged to a 3 by 2 collider and
            // flagged enemey4.
            var boss = Enemy("Boss", health, 1);
            boss.GetComponent<Collider2D>().size = new Vector2(3, 2);
            var d = boss.GetComponent<Destroyer>();
            d.enemey4 = true;
            d.iniwait = iniwait;
            // The very long afterwait, with the slower movementSpeed set next, overrides the
            // ordinary enemy values.
            d.afterwait = 100000;
            Set(d, "movementSpeed", 0.02f);
            // The Animator is added but disabled.
            boss.AddComponent<Animator>().enabled = false;
            boss.AddComponent<layerorder>();
            return boss;
        }
    }
}
