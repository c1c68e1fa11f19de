// The host's part, shared by the example and the tests: builds what the game's scenes would hold,
// named as the scripts look it up, on the engine stand-in, and runs frames.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Scenes
{
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame();
        }
    }

    public static GameObject[] All(string name) => Host.Objects.Where(o => o.name == name).ToArray();

    /// <summary>A prefab is kept out of the scene; its art is a blank sprite.</summary>
    public static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name, prefab: true);
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank" };
        return prefab;
    }

    public static GameObject[] Buffs() => Enumerable.Range(0, 4).Select(i => Prefab("buff_" + i)).ToArray();

    /// <summary>An object with a body and a collider, as enemies, bullets and edges have.</summary>
    public static GameObject Body(string name, string tag, float x, float y)
    {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y, 0);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        return body;
    }

    /// <summary>The menu's update check, after the frames that its requests take.</summary>
    public static checkUpdate Menu(string v)
    {
        SceneManager.LoadScene("start");
        checkUpdate check = new GameObject("check").AddComponent<checkUpdate>();
        check.v = v;
        check.button = new GameObject("updateButton");
        check.button.SetActive(false);
        check.log = new GameObject("log");
        check.log.SetActive(false);
        check.logText = check.log.AddComponent<Text>();
        Frames(2);
        return check;
    }

    /// <summary>The hangar's camera, with its stops for the five aircraft unlocked by these keys.</summary>
    public static storeManager Hangar(string[] keys)
    {
        SceneManager.LoadScene("hangar");
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Rigidbody2D>();
        storeManager store = camera.AddComponent<storeManager>();
        store.NumToString = keys;
        store.speed = new Vector3(10, 0, 0);
        store.None = new GameObject("None");
        store.None.AddComponent<Text>();
        store.TakeButton = new GameObject("TakeButton");
        store.takeBottonText = store.TakeButton.AddComponent<Text>();
        Host.RunFrame();
        return store;
    }

    public static (EnemyManager manager, FinalKill gauge, AudioSource boom) Battle(int points)
    {
        SceneManager.LoadScene("battle");
        EnemyManager manager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
        FinalKill gauge = new GameObject("value").AddComponent<FinalKill>();
        new GameObject("score").AddComponent<Score>().score_final = points;
        GameObject boomSound = new GameObject("boomSound");
        boomSound.AddComponent<playMusic>();
        return (manager, gauge, boomSound.AddComponent<AudioSource>());
    }

    /// <summary>The player's plane, with no collider of its own.</summary>
    public static GameObject Plane(float x, float y, int attackLevel)
    {
        GameObject plane = new GameObject("Plane(Clone)");
        plane.transform.position = new Vector3(x, y, 0);
        plane.AddComponent<Control>().attackLevel = attackLevel;
        return plane;
    }

    /// <summary>The holder (havePlane) holds one object, and that the boss and its isTrigger companion.</summary>
    public static (GameObject holder, enemy_5 boss, GameObject trigger) Boss(float x, float y)
    {
        GameObject holder = new GameObject("holder");
        holder.AddComponent<havePlane>();
        GameObject pair = new GameObject("pair");
        pair.transform.parent = holder.transform;
        enemy_5 boss = Body("boss", "enemy", x, y).AddComponent<enemy_5>();
        boss.transform.parent = pair.transform;
        boss.speed = 5;
        boss.range = 1;
        boss.waiteTime = 100;
        boss.fireSpaceTime = 100;
        boss.bullet_common = Prefab("bullet_common");
        boss.bullet_follow = Prefab("bullet_follow");
        boss.buff = Buffs();
        GameObject trigger = new GameObject("trigger");
        trigger.transform.parent = pair.transform;
        trigger.transform.position = new Vector3(x, y, 0);
        trigger.AddComponent<BoxCollider2D>();
        trigger.AddComponent<isTrigger>().enemy = boss.gameObject;
        return (holder, boss, trigger);
    }
}
