// The host's part, which the engine and the editor play: builds each scene's objects with the tags,
// components and fields the editor would set, and runs frames, sending the engine's messages.
// Nothing of physics but moving each body by its velocity.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps the objects of the last built scene and drives them: a scene load only records its name,
/// and the next Frame builds that scene and sends Start before its first FixedUpdate, Update and
/// LateUpdate.
/// </summary>
public static class Host
{
    /// <summary>
    /// Scene loaded but not yet built, or null when none is pending.
    /// </summary>
    private static string sceneToBuild;

    /// <summary>
    /// These keep the last built scene's objects; leaving that scene takes them out of
    /// GameObject.All, but the fields still point to them until the scene is built again.
    /// </summary>
    public static GameObject menu, story, canvas, player, attackHitbox, camera, enemy, npc, finish, platform, water;
    public static GameObject eTusYazisi, diyalogPanel, kazanmaPanel, settingsPanel;
    public static GameObject[] flowers;
    public static Text diyalogMetni, cicekMiktar, canMiktar;

    static Host()
    {
        // Any LoadScene, even one made by a component during Send, only queues the scene, so
        // objects are never swapped in the middle of a frame.
        SceneManager.sceneLoaded += scene => sceneToBuild = scene.name;
    }

    // A new run of the game: time runs, nothing is pressed, and GirisScene is loaded.
    public static void Begin()
    {
        // A stopped clock left by an earlier run would skip FixedUpdate and movement, and a set
        // quit flag would read as a new quit.
        Time.timeScale = 1f;
        Application.quitRequested = false;
        SceneManager.LoadScene("GirisScene");
        Frame();
    }

    public static void Frame(float horizontal = 0f, params KeyCode[] keys)
    {
        if (sceneToBuild != null) Build();
        // Keys are replaced, not added, so a key given to one Frame is down in that frame only.
        Input.keysDown.Clear();
        Input.keysDown.UnionWith(keys);
        Input.axes["Horizontal"] = horizontal;

        // The engine steps FixedUpdate and the bodies by scaled time, so a stopped game skips them.
        if (Time.timeScale > 0f)
        {
            Send("FixedUpdate");
            foreach (GameObject o in GameObject.All)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                // At timeScale 1 deltaTime is 0.02, so a body with velocity (5, 0) moves 0.1 right
                // per frame; z is kept, as the Vector2 becomes a Vector3 with z 0.
                if (body != null) o.transform.position = o.transform.position + (Vector3)(body.linearVelocity * Time.deltaTime);
            }
        }
        // Every object has its Update before any LateUpdate, so a follower reads positions already
        // changed this frame.
        Send("Update");
        Send("LateUpdate");
    }

    public static void Frames(int count, float horizontal)
    {
        for (int i = 0; i < count; i++) Frame(horizontal);
    }

    // Sends the message to each live, active object; one destroyed on the way gets no more.
    private static void Send(string message)
    {
        // Walks a copy because a handler may add or remove objects; one created during the pass
        // first hears the next message.
        foreach (GameObject o in GameObject.All.ToArray())
        {
            if (GameObject.All.Contains(o) && o.activeSelf) o.SendMessage(message);
        }
    }

    // Two colliders meet or part: each object hears of the other's collider.
    public static void Trigger(string message, GameObject a, GameObject b)
    {
        // a's handler runs before b's; each object from Make carries a Collider2D to hand over.
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    public static void Collide(GameObject other)
    {
        player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    // The player comes down on the platform, which stops its fall.
    public static void Land()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.linearVelocity = new Vector2(body.linearVelocity.x, 0f);
        // Only the vertical speed is zeroed, so a run goes on; y returns to 0, the height the
        // player was built at.
        player.transform.position = new Vector3(player.transform.position.x, 0f, 0f);
        Collide(platform);
    }

    private static GameObject Make(string name, string tag, float x, float y)
    {
        GameObject o = new GameObject(name, tag);
        o.transform.position = new Vector3(x, y, 0f);
        o.AddComponent<Collider2D>();
        return o;
    }

    private static GameObject Panel(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    private static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    private static void Build()
    {
        // The name is taken and cleared before building, so a load made by a Start below queues
        // the next scene; emptying All stops the old scene's objects, and an unlisted name leaves
        // the scene empty.
        string scene = sceneToBuild;
        sceneToBuild = null;
        GameObject.All.Clear();

        if (scene == "GirisScene")
        {
            menu = new GameObject("Menu");
            menu.AddComponent<MainMenu>();
        }
        else if (scene == "StoryScene")
        {
            story = new GameObject("Story");
            story.AddComponent<StartGame>();
        }
        else if (scene == "OyunSahnesi")
        {
            eTusYazisi = Panel("ETusYazisi");
            diyalogPanel = Panel("DiyalogPanel");
            diyalogMetni = Label("DiyalogMetni");
            kazanmaPanel = Panel("KazanmaPanel");
            settingsPanel = Panel("SettingsPanel");
            cicekMiktar = Label("CicekMiktar");
            canMiktar = Label("CanMiktar");
            canvas = new GameObject("Canvas");
            canvas.AddComponent<SettingsMenu>().settingsPanel = settingsPanel;

            player = Make("Player", "Player", 0f, 0f);
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<Animator>();
            attackHitbox = Make("AttackHitbox", "PlayerHitbox", 0.5f, 0f);
            player.AddComponent<PlayerController>().attackHitbox = attackHitbox;
            Kazandin kazandin = player.AddComponent<Kazandin>();
            kazandin.kazanmaPanel = kazanmaPanel;
            kazandin.eTusYazisi = eTusYazisi;
            kazandin.cicekMiktar = cicekMiktar;
            kazandin.canMiktar = canMiktar;
            CicekToplayici toplayici = player.AddComponent<CicekToplayici>();
            toplayici.kazandinScript = kazandin;
            toplayici.eTusYazisi = eTusYazisi;
            toplayici.diyalogPanel = diyalogPanel;
            toplayici.diyalogMetni = diyalogMetni;

            camera = new GameObject("Camera");
            camera.transform.position = new Vector3(0f, 0f, -10f);
            CameraFollow follow = camera.AddComponent<CameraFollow>();
            follow.target = player.transform;
            follow.offset = new Vector3(0f, 1f, 0f);

            enemy = Make("Dusman", "Enemy", 6f, 0f);
            enemy.AddComponent<Animator>();
            enemy.AddComponent<DusmanAI>();
            enemy.AddComponent<Dusman>();

            npc = Make("Kapulubi", "Untagged", 10f, 0f);
            Kapulubi kapulubi = npc.AddComponent<Kapulubi>();
            kapulubi.eTusYazisi = eTusYazisi;
            kapulubi.diyalogPanel = diyalogPanel;
            kapulubi.diyalogMetni = diyalogMetni;
            kapulubi.kazandinScript = kazandin;

            flowers = new[] { Make("Cicek1", "Cicek", 3f, 0f), Make("Cicek2", "Cicek", 14f, 0f) };
            finish = Make("Finish", "Finsih", 20f, 0f);
            platform = Make("Platform", "Platform", 0f, -1f);
            water = Make("Water", "Water", 8f, -5f);
        }

        // Start reaches each new object after all fields above are set, in creation order, and
        // inactive panels get it too, unlike Send.
        foreach (GameObject o in GameObject.All.ToArray()) o.SendMessage("Start");
    }
}
