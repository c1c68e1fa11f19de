// The start: plays the host's part, which the Unity engine plays in the game. It builds what the menu,
// hangar and battle scenes would hold (Scenes.cs), with the real scripts from src/ on the engine
// stand-in, runs frames and prints what the scripts did. The update check needs the update server
// stand-in behind http_proxy.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;

static class Program
{
    /// <summary>
    /// Runs the menu, hangar and battle sections in turn. Each LoadScene empties the scene, so
    /// objects from an earlier section, such as check or store, are no longer run by later frames.
    /// </summary>
    static void Main()
    {
        checkUpdate check = Menu("v1.0");
        System.Console.WriteLine("menu: update button shown " + check.button.activeSelf + ", change log: " + check.logText.text);
        // Loading "score" clears the menu's objects. The mode button is created after the load so
        // that it belongs to the new scene.
        SceneManager.LoadScene("score");
        chooseBoardButton mode = new GameObject("modeButton").AddComponent<chooseBoardButton>();
        Text label = mode.gameObject.AddComponent<Text>();
        // This frame gives the new button its Start before clickButton is called by hand.
        Host.RunFrame();
        mode.clickButton();
        // GetActiveScene reports the name given to the last LoadScene, so this shows which scene
        // the click asked for.
        System.Console.WriteLine("menu: in \"score\" the mode button reads " + label.text + ", its click loads \"" + SceneManager.GetActiveScene().name + "\"");

        // PlayerPrefs lives in memory for this run only. These keys must be set before Hangar,
        // whose frame runs the storeManager's Start.
        PlayerPrefs.SetInt("plane_1", 1);
        PlayerPrefs.SetInt("duty3_1", 2);
        storeManager store = Hangar(new[] { "origin", "plane_1", "plane_2", "plane_3", "plane_4" });
        store.NextButton();
        // 40 frames of 0.02 seconds give the camera 0.8 seconds to move after NextButton.
        Frames(40);
        System.Console.WriteLine("hangar: aircraft 1, camera at x " + store.transform.position.x + ", take button reads " + store.takeBottonText.text);
        store.takeButton();
        System.Console.WriteLine("hangar: taken, it reads " + store.takeBottonText.text + "; saved plane " + PlayerPrefs.GetInt("plane"));
        store.NextButton();
        store.NextButton();
        System.Console.WriteLine("hangar: aircraft 3 is locked, take button shown " + store.TakeButton.activeSelf + ", its task: " + store.None.GetComponent<Text>().text.Replace("\n", " | "));

        var (manager, gauge, boom) = Battle(1000);
        manager.currentAP = 12;
        manager.bossNum = 1;
        Plane(-6, 0, 5);
        new GameObject("Car").transform.position = new Vector3(-6, -3, 0);
        Body("enemy_1", "enemy", 0, 3).AddComponent<enemy_1>().buff = Buffs();
        enemy_2 enemy2 = Body("enemy_2", "enemy", 3, 1).AddComponent<enemy_2>();
        // 0.06 seconds is three frames and 0.04 seconds is two.
        enemy2.firstTime = 0.06f;
        enemy2.bulletSpaceTime = 0.04f;
        enemy2.bulletNum = 2;
        enemy2.bullet = Prefab("enemy_bullet");
        enemy2.buff = Buffs();
        enemy_4 enemy4 = Body("enemy_4", "enemy", -3, -3).AddComponent<enemy_4>();
        enemy4.speed = 2;
        enemy4.buff = Buffs();
        enemy_5 boss = Boss(3, -1).boss;
        // These replace the 100-second values that Boss sets, so the boss acts within the ten
        // frames below.
        boss.waiteTime = 1;
        boss.fireSpaceTime = 0.5f;
        Frames(10);
        System.Console.WriteLine("battle: boss HP from 1000 points: " + boss.HP + ", enemy bullets: " + All("enemy_bullet(Clone)").Length);

        // Find returns null for a name no longer in the scene, so this loop needs all four targets
        // still present after the ten frames.
        foreach (GameObject target in new[] { "enemy_1", "enemy_2", "enemy_4", "boss" }.Select(GameObject.Find))
        {
            // Each bullet starts on its target with the same velocity, so after the frame's
            // movement step they still overlap and receive OnTriggerStay2D.
            Body("bullet", "player", target.transform.position.x, target.transform.position.y).GetComponent<Rigidbody2D>().velocity = target.GetComponent<Rigidbody2D>().velocity;
        }
        Frames(3);
        finalKill_silvery silvery = new GameObject("finalKill_silvery").AddComponent<finalKill_silvery>();
        silvery.spaceTime = 0.1f;
        silvery.killer = Prefab("killer");
        silvery.position = new Vector3(-8, 4, 0);
        GameObject shield = new GameObject("shield");
        shield.AddComponent<BoxCollider2D>();
        SpriteRenderer shieldRender = shield.AddComponent<SpriteRenderer>();
        shield.AddComponent<shield>().duration = 1;
        GameObject smoke = new GameObject("smoke");
        smoke.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "smoke_2" };
        smoke.AddComponent<smoke>();
        // One frame runs the shield's and smoke's Start before getShield is sent.
        Host.RunFrame();
        shield.SendMessage("getShield");
        // 20 frames are 0.4 seconds, inside the shield's duration of 1.
        Frames(20);
        System.Console.WriteLine("battle: shield on " + shieldRender.enabled + " with alpha " + shieldRender.color.a + ", boom played " + boom.isPlaying);
        // 50 more frames bring the total to 1.4 seconds, past the duration.
        Frames(50);
        System.Console.WriteLine("battle: shield on after its duration " + shieldRender.enabled);
        System.Console.WriteLine("battle: gauge " + gauge.currentValue + ", currentAP " + manager.currentAP + ", bossNum " + manager.bossNum);
        System.Console.WriteLine("battle: left in the scene: " + string.Join(", ", Host.Objects.Select(o => o.name)));
    }
}
