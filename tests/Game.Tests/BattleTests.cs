using UnityEngine;
using Xunit;
using static Scenes;

public class BattleTests
{
    private static enemy_1 Enemy1(string name, float x, float y)
    {
        enemy_1 enemy = Body(name, "enemy", x, y).AddComponent<enemy_1>();
        enemy.buff = Buffs();
        return enemy;
    }

    [Fact]
    public void Enemy1IsKilledOnceByThePlayerAndLeavesAtTheGround()
    {
        // The enemy "leaving" sits on two ground bodies at (5, 5), and "hit" overlaps both player
        // bodies, so both enemies go in one frame.
        var (manager, gauge, boom) = Battle(1000);
        manager.currentAP = 10;
        Enemy1("hit", 0, 0);
        Body("Plane", "player", 0, 0.5f);
        Body("bullet", "player", 0, -0.5f);
        Enemy1("leaving", 5, 5);
        Body("edge", "ground", 5, 5);
        Body("corner", "ground", 5, 5);

        Host.RunFrame();

        Assert.Null(GameObject.Find("hit"));
        Assert.Null(GameObject.Find("leaving"));
        Assert.Equal(8, gauge.currentValue);
        Assert.Equal(8, manager.currentAP);
        Assert.True(boom.isPlaying);
    }

    /// <summary>
    /// Three enemies die in one frame, at 8 each when none halves (24). At 1200 one enemy halves
    /// its gain (4 + 8 + 8 = 20), at 1600 two do (16), and at 1800 all three do (12).
    /// </summary>
    [Theory]
    [InlineData(1199, 24)]
    [InlineData(1200, 20)]
    [InlineData(1600, 16)]
    [InlineData(1800, 12)]
    public void EachEnemyHalvesTheGaugeGainAtItsOwnScore(int points, float gain)
    {
        var (_, gauge, _) = Battle(points);
        // The plane and Car are far away, so the bullet at (0, 0) is the only thing the three
        // enemies overlap.
        Plane(50, 50, 1);
        new GameObject("Car").transform.position = new Vector3(50, 50, 0);
        Enemy1("enemy_1", 0, 0);
        enemy_2 enemy2 = Body("enemy_2", "enemy", 0, 0).AddComponent<enemy_2>();
        enemy2.firstTime = 100;
        enemy2.buff = Buffs();
        Body("enemy_4", "enemy", 0, 0).AddComponent<enemy_4>().buff = Buffs();
        Body("bullet", "player", 0, 0);

        Host.RunFrame();

        Assert.Equal(gain, gauge.currentValue);
    }

    [Fact]
    public void Enemy1WithCARorPlaneDropsBombsOnItsTimerAndAimsOneAtThePlane()
    {
        Battle(0);
        Plane(50, 0, 1);
        enemy_1 bomber = Enemy1("bomber", 0, 0);
        bomber.speed = 1;
        bomber.CARorPlane = 1;
        bomber.bomb = Prefab("bomb");
        bomber.dropBombOdds = 1;
        bomber.BombSpaceTime = 0.09f;

        // Speed 1 over four frames gives x -0.08. The fifth frame, at 0.10 seconds, is the first
        // past BombSpaceTime 0.09 and drops the only bomb.
        Frames(4);
        Assert.Empty(All("bomb(Clone)"));
        Assert.Equal(-0.08f, bomber.transform.position.x, 4);
        Host.RunFrame();
        Assert.Single(All("bomb(Clone)"));
        Frames(4);
        Assert.Single(All("bomb(Clone)"));

        Battle(0);
        Plane(1.5f, 0, 1);
        enemy_1 aiming = Enemy1("aiming", 0, 3);
        aiming.CARorPlane = 1;
        aiming.bomb = Prefab("bomb");
        aiming.BombSpaceTime = 0.02f;

        // Even with 0.02-second spacing over 400 frames (8 seconds), only one bomb is expected
        // here, the one aimed at the plane.
        Frames(400);
        Assert.Single(All("bomb(Clone)"));
    }

    [Fact]
    public void Enemy2FliesInFiresItsBulletsThenLeavesAndReturnsTwoAP()
    {
        var (manager, gauge, _) = Battle(1000);
        enemy_2 enemy = Body("enemy_2", "enemy", 0, 0).AddComponent<enemy_2>();
        enemy.speed = 3;
        enemy.firstTime = 0.09f;
        enemy.bulletSpaceTime = 0.05f;
        enemy.bulletNum = 2;
        enemy.bullet = Prefab("bullet");
        enemy.buff = Buffs();
        Rigidbody2D body = enemy.GetComponent<Rigidbody2D>();
        Body("leaving", "enemy", 5, 5).AddComponent<enemy_2>().firstTime = 100;
        Body("edge", "ground", 5, 5);
        Body("corner", "ground", 5, 5);

        // Five frames at velocity -3 give x -0.3. The sixth frame, at 0.12 seconds, is past
        // firstTime 0.09, and the enemy stops.
        Frames(5);
        Assert.Equal(-3, body.velocity.x);
        Assert.Equal(-0.3f, enemy.transform.position.x, 4);
        Host.RunFrame();
        Assert.Equal(0, body.velocity.x);
        Frames(5);
        Assert.Equal(2, All("bullet(Clone)").Length);
        Assert.Equal(-2, body.velocity.x);
        Frames(10);
        Assert.Equal(2, All("bullet(Clone)").Length);

        Body("bullet", "player", enemy.transform.position.x, 0);
        Host.RunFrame();
        Assert.Null(GameObject.Find("enemy_2"));
        // -4 counts both enemy_2 objects, the one leaving at the ground and the one shot, at 2
        // each.
        Assert.Equal(-4, manager.currentAP);
        Assert.Equal(8, gauge.currentValue);
    }

    [Fact]
    public void Enemy4ReachesItsTargetThenDriftsLeftSwitchedOff()
    {
        var (manager, _, _) = Battle(1000);
        GameObject plane = Plane(3, 1, 1);
        new GameObject("Car").transform.position = new Vector3(2, 0, 0);
        enemy_4 chaser = Body("chaser", "enemy", 0, 0).AddComponent<enemy_4>();
        chaser.speed = 5;
        chaser.buff = Buffs();
        enemy_4 diver = Body("diver", "enemy", 0, 5).AddComponent<enemy_4>();
        diver.speed = 5;
        diver.type = 1;
        diver.buff = Buffs();
        Body("leaving", "enemy", 5, 5).AddComponent<enemy_4>();
        Body("edge", "ground", 5, 5);
        Body("corner", "ground", 5, 5);

        // The plane moves only after the first frame. The diver is expected to end at y 1, the
        // plane's height on that first frame, not its later -3.
        Host.RunFrame();
        plane.transform.position = new Vector3(3, -3, 0);
        Frames(60);

        Assert.False(chaser.enabled);
        Assert.Equal(-5, chaser.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(chaser.transform.position.x < 2);
        Assert.False(diver.enabled);
        Assert.Equal(1, diver.transform.position.y);

        Body("bullet", "player", chaser.transform.position.x, 0);
        Host.RunFrame();
        Assert.Null(GameObject.Find("chaser"));
        // -4 counts the leaving enemy_4 and the shot chaser.
        Assert.Equal(-4, manager.currentAP);
    }

    [Fact]
    public void TheBossLosesAttackLevelPerHitAndDiesWithItsCompanion()
    {
        var (manager, gauge, boom) = Battle(1000);
        manager.currentAP = 5;
        manager.bossNum = 1;
        Plane(50, 50, 10);
        var (holder, boss, _) = Boss(2, 2);
        Body("bullet", "player", 2, 2);

        Host.RunFrame();
        // With attackLevel 10, the boss is expected to have 10 HP left after the first frame of
        // overlap and to die on the second.
        Assert.Equal(10, boss.HP);
        Host.RunFrame();

        Assert.Null(GameObject.Find("pair"));
        Assert.Null(GameObject.Find("boss"));
        Assert.Null(GameObject.Find("trigger"));
        Assert.Equal(0, holder.transform.childCount);
        Assert.Equal(0, manager.bossNum);
        Assert.Equal(0, manager.currentAP);
        Assert.Equal(8, gauge.currentValue);
        Assert.True(boom.isPlaying);
        // The holder outlives the frame that kills the boss and is gone one frame later.
        Assert.NotNull(GameObject.Find("holder"));
        Host.RunFrame();
        Assert.Null(GameObject.Find("holder"));

        (manager, _, _) = Battle(1000);
        manager.currentAP = 5;
        manager.bossNum = 1;
        Plane(50, 50, 10);
        // Here the boss and its trigger both overlap the two ground bodies, so it leaves without
        // being shot.
        Boss(5, 5);
        Body("edge", "ground", 5, 5);
        Body("corner", "ground", 5, 5);

        Frames(2);
        Assert.Null(GameObject.Find("trigger"));
        Assert.Null(GameObject.Find("holder"));
        Assert.Equal(0, manager.bossNum);
        Assert.Equal(0, manager.currentAP);
    }

    [Fact]
    public void TheBossDodgesPlayerBulletsInsideThePlayAreaButNotThePlane()
    {
        Battle(1000);
        Plane(50, 50, 1);
        var (_, boss, _) = Boss(0, 3.5f);
        GameObject bullet = Body("bullet", "player", 0, 3.5f);

        // One frame of overlap with a player bullet at y 3.5 is expected to move the boss down.
        Host.RunFrame();
        Assert.True(boss.transform.position.y < 3.5f);

        Battle(1000);
        // This body named like the plane overlaps the boss, yet the boss must not move. The
        // trigger, offset by 0.5, is expected back on the boss.
        Body("Plane(Clone)", "player", 0, 0).AddComponent<Control>().attackLevel = 1;
        var (_, still, trigger) = Boss(0, 0);
        trigger.transform.position = new Vector3(0, 0.5f, 0);

        Frames(3);
        Assert.Equal(new Vector3(0, 0, 0), still.transform.position);
        Assert.Equal(still.transform.position, trigger.transform.position);
    }

    [Fact]
    public void TheBossWandersAndFiresBothKindsOfBullet()
    {
        Battle(1000);
        Plane(50, 50, 1);
        var (_, boss, _) = Boss(0, 0);
        boss.waiteTime = 0.1f;
        boss.fireSpaceTime = 0.02f;

        Vector3 start = boss.transform.position;
        // 300 frames are 6 seconds. Random is not seeded, so the test relies on some wandering and
        // both kinds of fire happening within that time.
        Frames(300);

        Assert.NotEqual(start, boss.transform.position);
        Assert.NotEmpty(All("bullet_common(Clone)"));
        Assert.NotEmpty(All("bullet_follow(Clone)"));
    }
}
