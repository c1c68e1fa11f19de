/*
 * Drives the battle scene's special-attack, shield and effect components frame by frame and checks
 * what they spawn, show and destroy. Each test reloads the battle scene and builds bare
 * GameObjects holding only the components under test, with their timing fields set short. It then
 * alternates Host.RunFrame and Frames with assertions on positions, visibility and whether objects
 * still exist. Because the checks count frames, the expected counts depend on the durations set
 * here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class EffectTests
{
    [Fact]
    public void SpecialAttacksSpawnTheirShotsAndRemoveThemselves()
    {
        SceneManager.LoadScene("battle");
        finalKill_Blue blue = new GameObject("blue").AddComponent<finalKill_Blue>();
        // Blue fires every 0.05 and lives for 0.15. The checks below expect it alive after seven
        // frames and gone after the eighth, leaving two bullets at x -10.
        blue.spaceTime = 0.05f;
        blue.duration = 0.15f;
        blue.bullet_blue = Prefab("bullet_blue");
        // Red acts within its first frame. It removes itself and leaves two buff_ objects at x
        // 9.8, one at y 2.3 and one at y -2.26.
        new GameObject("red").AddComponent<finalKill_red>().buff = Buffs();
        finalKill_silvery silvery = new GameObject("silvery").AddComponent<finalKill_silvery>();
        silvery.spaceTime = 0.05f;
        silvery.killer = Prefab("killer");
        // The expected killer heights start at this configured y of 4 and step down by 2.5 per
        // shot: 4, 1.5, -1, -3.5.
        silvery.position = new Vector3(5, 4, 0);

        Host.RunFrame();
        Assert.Null(GameObject.Find("red"));
        Assert.Equal(new[] { 2.3f, -2.26f }, Host.Objects.Where(o => o.name.StartsWith("buff_")).Select(o => o.transform.position.y));
        Assert.All(Host.Objects.Where(o => o.name.StartsWith("buff_")), o => Assert.Equal(9.8f, o.transform.position.x));

        Frames(6);
        Assert.NotNull(GameObject.Find("blue"));
        Host.RunFrame();
        Assert.Null(GameObject.Find("blue"));
        Assert.Equal(new[] { -10f, -10f }, All("bullet_blue(Clone)").Select(o => o.transform.position.x));

        // Silvery must survive eleven frames in total (1 + 6 + 1 + 3) and be gone on the twelfth.
        Frames(3);
        Assert.NotNull(GameObject.Find("silvery"));
        Host.RunFrame();
        Assert.Null(GameObject.Find("silvery"));
        Assert.Equal(new[] { 4f, 1.5f, -1f, -3.5f }, All("killer(Clone)").Select(o => o.transform.position.y));
    }

    /// <summary>
    /// Collider and renderer start disabled, so a visible shield proves that getShield switched
    /// them on. Type 0 gives alpha 1 and type 1 gives alpha 0.6, as the test below checks.
    /// </summary>
    private static shield Shield(string name, int type)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<BoxCollider2D>().enabled = false;
        gameObject.AddComponent<SpriteRenderer>().enabled = false;
        shield shield = gameObject.AddComponent<shield>();
        shield.type = type;
        shield.duration = 0.2f;
        shield.OverTime = 0.1f;
        shield.flashSpaceTime = 0.01f;
        return shield;
    }

    [Fact]
    public void ShieldShowsForItsDurationFlickersAtTheEndAndRestarts()
    {
        SceneManager.LoadScene("battle");
        GameObject opaque = Shield("opaque", 0).gameObject;
        GameObject clear = Shield("clear", 1).gameObject;
        Host.RunFrame();
        opaque.SendMessage("getShield");
        clear.SendMessage("getShield");
        SpriteRenderer render = opaque.GetComponent<SpriteRenderer>();

        Assert.True(opaque.GetComponent<BoxCollider2D>().enabled && render.enabled);
        Assert.Equal(1, render.color.a);
        Assert.Equal(0.6f, clear.GetComponent<SpriteRenderer>().color.a);
        Frames(4);
        Assert.Equal(1, render.color.a);
        // Eight frames after getShield the opaque shield is in its flicker window, so its alpha is
        // no longer 1.
        Frames(4);
        Assert.NotEqual(1, render.color.a);

        // A second getShield restarts the opaque shield and puts its alpha back to 1. Four frames
        // later it is still on, while the clear shield, never restarted, has turned its collider
        // and renderer off.
        opaque.SendMessage("getShield");
        Assert.Equal(1, render.color.a);
        Frames(4);
        Assert.False(clear.GetComponent<BoxCollider2D>().enabled || clear.GetComponent<SpriteRenderer>().enabled);
        Assert.True(opaque.GetComponent<BoxCollider2D>().enabled && render.enabled);
    }

    /// <summary>
    /// The green shield starts with its collider off and follows the given plane. Its 0.1 duration
    /// is what the later Frames(5) check relies on.
    /// </summary>
    private static GameObject GreenShield(GameObject plane)
    {
        GameObject gameObject = new GameObject("shield_green");
        gameObject.AddComponent<BoxCollider2D>().enabled = false;
        gameObject.AddComponent<SpriteRenderer>();
        shield_green shield = gameObject.AddComponent<shield_green>();
        shield.plane = plane;
        shield.duration = 0.1f;
        return gameObject;
    }

    [Fact]
    public void GreenAttackTurnsOnTheGreenShieldWhichShieldsThePlane()
    {
        SceneManager.LoadScene("battle");
        // With the green pref at 0 the shield removes itself in its first frame. With 1 it stays
        // and sits on the plane's position.
        PlayerPrefs.SetInt("green", 0);
        GameObject plane = Body("Plane(Clone)", "player", 1, 2);
        GreenShield(plane);
        Host.RunFrame();
        Assert.Null(GameObject.Find("shield_green"));

        SceneManager.LoadScene("battle");
        PlayerPrefs.SetInt("green", 1);
        plane = Body("Plane(Clone)", "player", 1, 2);
        GameObject green = GreenShield(plane);
        Host.RunFrame();
        Assert.Equal(plane.transform.position, green.transform.position);

        // The green attack removes itself after one frame, having turned the shield's collider on
        // and the plane's off. Five frames later the two are swapped back.
        new GameObject("finalKill_green").AddComponent<finalKill_green>();
        Host.RunFrame();
        Assert.Null(GameObject.Find("finalKill_green"));
        Assert.True(green.GetComponent<BoxCollider2D>().enabled);
        Assert.False(plane.GetComponent<BoxCollider2D>().enabled);
        Frames(5);
        Assert.False(green.GetComponent<BoxCollider2D>().enabled);
        Assert.True(plane.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void SmokeAndKillerEffectsGoAtTheirLastSprite()
    {
        SceneManager.LoadScene("battle");
        SpriteRenderer smoke = new GameObject("smoke").AddComponent<SpriteRenderer>();
        smoke.gameObject.AddComponent<smoke>();
        smoke.sprite = new Sprite { name = "smoke_1" };
        SpriteRenderer killer = new GameObject("killer").AddComponent<SpriteRenderer>();
        // The killer effect goes once its sprite name matches Name, here killer_5. Smoke goes at
        // smoke_2. Neither goes while showing the earlier sprite.
        killer.gameObject.AddComponent<destory_killer>().Name = "killer_5";
        killer.sprite = new Sprite { name = "killer_4" };

        Host.RunFrame();
        Assert.NotNull(GameObject.Find("smoke"));
        Assert.NotNull(GameObject.Find("killer"));
        smoke.sprite = new Sprite { name = "smoke_2" };
        killer.sprite = new Sprite { name = "killer_5" };
        Host.RunFrame();
        Assert.Null(GameObject.Find("smoke"));
        Assert.Null(GameObject.Find("killer"));
    }
}
