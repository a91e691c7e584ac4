using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in holds one game, so the tests are one class and run one after another.
public class GameTests
{
    /// <summary>
    /// Returns the first object with that exact name, or null; clones carry the "(Clone)" suffix,
    /// and prefabs are never in Engine.objects.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static GameObject Spawn(GameObject prefab, Vector3 position) => MonoBehaviour.Instantiate(prefab, position, Quaternion.identity);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// An inactive generator's scripts are skipped by Engine.Frame, so no enemies arrive;
    /// BossGenerator stays active.
    /// </summary>
    static Player Play(bool enemies)
    {
        Program.AddScenes();
        Engine.Load("SampleScene3");
        Find("EnemyGenerater").SetActive(enemies);
        Find("EnemyGenerater2").SetActive(enemies);
        return Find("Player").GetComponent<Player>();
    }

    [Theory]
    [InlineData("TitleScene", "SampleScene3")]
    [InlineData("GameOver", "TitleScene")]
    public void SpaceLoadsTheNextScene(string scene, string next)
    {
        Program.AddScenes();
        Engine.Load(scene);
        Engine.Frame(KeyCode.Space);
        Assert.Equal(next, Engine.sceneName);
    }

    [Fact]
    public void ArrowKeysMoveThePlayerAndSpaceFiresOneBulletThatFliesUntilPastNine()
    {
        var player = Play(false);
        Engine.Frame(KeyCode.UpArrow);
        Assert.Equal(0.1f, player.transform.position.y, 4);
        Engine.Frame(KeyCode.DownArrow);
        // Space is newly pressed here, because the previous frame held only DownArrow. On the next
        // frame it is held on two frames in a row, so GetKeyDown is false there, and Assert.Single
        // checks that only one bullet was made.
        Engine.Frame(KeyCode.DownArrow, KeyCode.Space);
        Assert.Equal(-0.1f, player.transform.position.y, 4);
        Engine.Frame(KeyCode.Space);
        var bullet = Assert.Single(Engine.objects, o => o.name == "bullet(Clone)");
        Frames(73);
        Assert.Equal(8.8f, bullet.transform.position.x, 3);
        Frames(2);
        // A destroyed object is dropped from Engine.objects at the end of the frame, so absence
        // from that list shows the bullet is gone.
        Assert.DoesNotContain(bullet, Engine.objects);
    }

    [Fact]
    public void GeneratersSendEnemiesThatFlyLeftUntilPastNine()
    {
        // The player is switched off so that the passing enemies touch nothing.
        Play(true).gameObject.SetActive(false);
        Frames(60);
        Assert.Null(Find("Enemy(Clone)"));
        Frames(61);
        var enemies = Engine.objects.Where(o => o.name == "Enemy(Clone)").ToList();
        Assert.Equal(8, enemies[1].transform.position.x);
        Frames(60);
        enemies.Add(Find("Enemy2(Clone)"));
        Assert.Equal(8, enemies[2].transform.position.x);
        Frames(1800);
        foreach (var enemy in enemies)
        {
            // The list keeps references to removed enemies, so their last positions can still be
            // read after Destroy.
            Assert.InRange(enemy.transform.position.y, -5, 5);
            Assert.InRange(enemy.transform.position.x, -9.21f, -9);
            Assert.DoesNotContain(enemy, Engine.objects);
        }
    }

    [Fact]
    public void EnemiesFallToBulletsAndHurtThePlayerUntilGameOver()
    {
        var player = Play(false);
        var enemy = Spawn(Find("EnemyGenerater2").GetComponent<EnemyGenerater2>().enemyPrefab, new Vector3(2, 0, 0));
        // Enemy2 has 2 hp and each bullet does 1: after the first shot the enemy remains (hp 1),
        // and after the second it is gone (hp 0). The empty frame first releases Space, so each
        // Space frame counts as a new press.
        for (int hp = 1; hp >= 0; hp--)
        {
            Engine.Frame();
            Engine.Frame(KeyCode.Space);
            Frames(45);
            Assert.Null(Find("bullet(Clone)"));
            Assert.Equal(hp > 0, Engine.objects.Contains(enemy));
        }

        // Each enemy is spawned on the player, so contact begins on the next frame and m_hp falls
        // 3, 2, 1, 0 in turn.
        for (int hp = 2; hp >= 0; hp--)
        {
            Spawn(Find("EnemyGenerater").GetComponent<EnemyGenerater>().enemyPrefab, player.transform.position);
            Engine.Frame();
            Assert.Equal(hp, player.m_hp);
        }
        Assert.False(player.gameObject.activeSelf);
        Assert.Equal("GameOver", Engine.sceneName);
    }

    [Fact]
    public void BossComesAtSixtySecondsSweepsAndFiresShots()
    {
        Play(false).gameObject.SetActive(false);
        // 3600 frames at one sixtieth of a second each are 60 seconds; the boss is expected on
        // frame 3601.
        Frames(3600);
        Assert.Null(Find("Boss(Clone)"));
        Engine.Frame();
        var boss = Find("Boss(Clone)");
        Assert.Equal("(8, 0)", boss.transform.position.ToString());
        Frames(90);
        var shot = Assert.Single(Engine.objects, o => o.name == "Shot(Clone)");
        Assert.Equal(8, shot.transform.position.x);
        Assert.Equal(6, boss.transform.position.y, 0.07f);
        Frames(183);
        Assert.Equal(-6, boss.transform.position.y, 0.07f);
        Frames(87);
        Assert.Contains(Engine.objects, o => o.name == "Shot(Clone)" && o.transform.position.x == 8);
        Frames(95);
        Assert.Equal(6, boss.transform.position.y, 0.07f);
        Assert.DoesNotContain(shot, Engine.objects);
    }

    [Fact]
    public void BossShotsHurtThePlayerAndBulletsTakeShotsAndBossDown()
    {
        var player = Play(false);
        var bossPrefab = Find("BossGenerator").GetComponent<BossGenerator>().Boss_Prefab;
        Spawn(bossPrefab.GetComponent<Boss>().bossPrefab, player.transform.position);
        var shot = Spawn(bossPrefab.GetComponent<Boss>().bossPrefab, new Vector3(0, 4, 0));
        var boss = Spawn(bossPrefab, new Vector3(8, 0, 0));
        // Each frame puts one bullet on the shot and one on the boss. The shot has 3 hp, so it
        // survives the passes where hp is 19 and 18 and is gone at 17, while the boss's 20 hp fall
        // by one each frame. The shot spawned on the player hurts it only on the first frame, so
        // the player's hp stays at 2.
        for (int hp = 19; hp >= 0; hp--)
        {
            Spawn(player.bulletPrefab, shot.transform.position);
            Spawn(player.bulletPrefab, boss.transform.position);
            Engine.Frame();
            Assert.Equal(2, player.m_hp);
            Assert.Equal(hp > 17, Engine.objects.Contains(shot));
            Assert.Equal(hp, boss.GetComponent<Boss>().m_hp);
        }
        Assert.False(boss.activeSelf);
        Assert.Equal("GameClear", Engine.sceneName);
    }
}
