/*
 * Builds each scene's objects when its name is loaded. Register maps three names to builders that
 * place objects at fixed world positions and wire them into the scripts' fields. Clickable objects
 * get a rectangle centred on them. Every builder starts with Common, and the same helpers make the
 * camera, buttons, digit rows and drawn sprites in each scene. Templates for enemies, bullets and
 * coins come from Engine.Prefab, which keeps them out of the scene, so they only act once copied
 * by Instantiate.
 */
using UnityEngine;

/// <summary>
/// Builds the game's three scenes on the engine stand-in, as Unity would load them: a 1280x720
/// screen seen by an orthographic camera of size 10, with the objects the scripts look up by name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match those given to SceneManager.LoadScene, such as "Score" in
        // Program; registering a name again replaces its earlier builder.
        Engine.RegisterScene("Score", Menu);
        Engine.RegisterScene("main", Game);
        Engine.RegisterScene("buy", Shop);
    }

    static void Menu()
    {
        // Scripts get Start in the order they were added, so factors, made in Common, starts
        // before this scene's scripts.
        Common();
        var menu = new GameObject("StartMenu");
        var controller = menu.AddComponent<StartMenueController>();
        var digits = Digits("N", 3.5f, 6f, null);
        controller.N1 = digits[0];
        controller.N2 = digits[1];
        controller.N3 = digits[2];
        controller.N4 = digits[3];
        controller.N5 = digits[4];
        controller.N6 = digits[5];
        controller.N7 = digits[6];
        controller.N8 = digits[7];
        var numbers = Resources.LoadAll<Sprite>("numbersw");
        // The sprites are handed out by index: the first nine go to s1 through s9 and the tenth to
        // s0, so the array must hold at least ten.
        controller.s1 = numbers[0];
        controller.s2 = numbers[1];
        controller.s3 = numbers[2];
        controller.s4 = numbers[3];
        controller.s5 = numbers[4];
        controller.s6 = numbers[5];
        controller.s7 = numbers[6];
        controller.s8 = numbers[7];
        controller.s9 = numbers[8];
        controller.s0 = numbers[9];
        menu.AddComponent<StartbtScript>();
        var generator = menu.AddComponent<ZomGenMenu>();
        // These are templates outside the scene, so they act only through the copies the generator
        // makes; the game scene builds its own fresh templates under the same names.
        generator.ZMprefab = Enemy("ZombeMan");
        generator.ZWprefab = Enemy("ZombeWoman");
        Make("buyflag", 10f, -2.5f, null);
        Button("Startbutton", 0f, -5f, 6f, 2f, null);
        Button("SettingButton", 10f, -5f, 4f, 2f, null);
    }

    static void Game()
    {
        Common();
        new GameObject("MainScreen").AddComponent<MainScreenController>();
        var controller = new GameObject("GameController");
        controller.AddComponent<AudioSource>();
        controller.AddComponent<GameController>();
        Draw(Button("SettingPLAY", 16f, 8.5f, 2f, 2f, null), "SettingPLAY");
        Draw(Button("SettingSPEK", 13f, 8.5f, 2f, 2f, null), "SettingSPEK");
        Digits("N", -8f, 8.5f, null);
        var level = Make("Level", 0f, 7f, null);
        Draw(Make("LV1", 0.5f, 7f, level), "numbersB/numbersB_9");
        Draw(Make("LV2", -0.5f, 7f, level), "numbersB/numbersB_9");
        var pause = Make("PauseScreen", 0f, 0f, null);
        // Both buttons are children of PauseScreen, so deactivating that one object hides them
        // from Find and takes them out of every frame's updates.
        Button("ResumePM", 0f, 2f, 6f, 2f, pause);
        Button("StartbuttonPM", 0f, -2f, 6f, 2f, pause);
        var death = Make("DeathMenu", 0f, 0f, null);
        Digits("ND", 3.5f, 3f, death);
        Button("StartbuttonDM", -6f, -5f, 6f, 2f, death);
        Button("SettingButtonDM", 6f, -5f, 6f, 2f, death);
        var player = Make("Player", 0f, -1f, null);
        var shooter = player.AddComponent<PlayerController>();
        player.AddComponent<AudioSource>();
        // The player has two separate AudioSources, and GetComponent<AudioSource> returns the
        // first one added.
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 3f);
        // The bullet template carries a body and a 0.6 by 0.3 box, so each copy moves by its
        // velocity and gets trigger messages when it overlaps another box.
        var bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.3f);
        bullet.AddComponent<bulletcontroller>();
        shooter.Bullet = bullet;
        var waves = new GameObject("ZomGen").AddComponent<ZomGen>();
        waves.ZMprefab = Enemy("ZombeMan");
        waves.ZWprefab = Enemy("ZombeWoman");
        var coin = Engine.Prefab("CoinPrize");
        coin.AddComponent<RectTransform>().rect = new Rect(-1f, -1f, 2f, 2f);
        coin.AddComponent<SpriteRenderer>();
        new GameObject("CoinGen").AddComponent<CoinGen>().CoinPrize = coin;
    }

    static void Shop()
    {
        Common();
        new GameObject("BuyController").AddComponent<BuyController>();
        for (int i = 1; i <= 15; i++)
        {
            // Slot i sits at x = -9 + 1.2·i, so slot 1 is at -7.8 and slot 15 at 9. BSI slots form
            // a row at y 3 and BCI slots a row at y 0.
            Draw(Make("BSI" + i, -9f + i * 1.2f, 3f, null), "itembar_empty");
            Draw(Make("BCI" + i, -9f + i * 1.2f, 0f, null), "itembar_empty");
        }
        Digits("NS", 3.5f, -3.5f, null);
        Digits("NM", 3.5f, 7f, null);
        var dialog = Make("MSG", 0f, -6f, null);
        Button("YESBM", -4f, -7f, 4f, 2f, dialog);
        Button("NOBM", 4f, -7f, 4f, 2f, dialog);
        Button("ErrorMSG", -12f, -3.5f, 8f, 2f, null);
        Button("itemplusBC", 12f, 0f, 2f, 2f, null);
        Button("itemplusBS", 12f, 3f, 2f, 2f, null);
        Button("StartbuttonBM", -14f, 8f, 4f, 2f, null);
    }

    /// <summary>
    /// factors first, since it loads the digit sprites that every scene draws with, then the camera.
    /// </summary>
    static void Common()
    {
        new GameObject("factors").AddComponent<factors>();
        // With 720 pixels of height and a size of 10, one pixel is 20/720 world units. The view
        // around the camera at the origin therefore spans y from -10 to 10 and x from about -17.8
        // to 17.8.
        Screen.width = 1280;
        Screen.height = 720;
        Make("Main Camera", 0f, 0f, null).AddComponent<Camera>().orthographicSize = 10f;
    }

    static GameObject Enemy(string name)
    {
        var enemy = Engine.Prefab(name);
        enemy.tag = "zombe";
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Rigidbody2D>();
        // A 1.5 by 3 box with a body: any other box it overlaps, moving or not, exchanges trigger
        // messages with it.
        enemy.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 3f);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<ZombeMove>();
        return enemy;
    }

    static GameObject Make(string name, float x, float y, GameObject parent)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y);
        // With no parent, the transform's parent stays null, so the object's activity depends only
        // on itself.
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    static GameObject Button(string name, float x, float y, float width, float height, GameObject parent)
    {
        var button = Make(name, x, y, parent);
        // The rect is centred on the object: a width of 6 and height of 2 give Rect(-3, -1, 6, 2).
        // Adding the RectTransform after Make keeps position and parent, because it copies them
        // from the Transform it replaces.
        button.AddComponent<RectTransform>().rect = new Rect(-width / 2f, -height / 2f, width, height);
        return button;
    }

    static void Draw(GameObject gameObject, string sprite)
    {
        gameObject.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sprite);
    }

    /// <summary>
    /// Eight digits showing 0, the ones digit (prefix + 1) at x and the others leftwards from it.
    /// </summary>
    static GameObject[] Digits(string prefix, float x, float y, GameObject parent)
    {
        var digits = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Digit i + 1 sits i units left of x, so Digits("N", 3.5, 6) puts N1 at 3.5 and N8 at
            // -3.5.
            digits[i] = Make(prefix + (i + 1), x - i, y, parent);
            Draw(digits[i], "numbersw/numbersw_9");
        }
        return digits;
    }
}
