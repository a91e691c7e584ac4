// Does Unity's part on the stand-in: lays out the four scenes, plays the keys read from standard input, prints the frames.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each entry is a factory that Engine.Load runs on every load, so returning to a scene builds
    /// its objects afresh. In SampleScene3 the Shot, Boss, bullet, Enemy and Enemy2 objects are
    /// kept only as prefab references and left out of the returned array, so they never update or
    /// collide; only their Instantiate clones join Engine.objects.
    /// </summary>
    public static void AddScenes()
    {
        Engine.scenes["TitleScene"] = () => new[] { Add("Title", false, new Title()) };
        Engine.scenes["GameOver"] = () => new[] { Add("GameOver", false, new TitleReturn()) };
        Engine.scenes["GameClear"] = () => new[] { Add("GameClear", false, new TitleReturn()) };
        Engine.scenes["SampleScene3"] = () =>
        {
            // Shot is built before Boss because the boss holds it as its prefab.
            var shot = Add("Shot", true, new Bossbullet { m_damage = 1, m_hpMax = 3, m_hp = 3 });
            var boss = Add("Boss", true, new Boss { m_hpMax = 20, m_hp = 20, bossPrefab = shot });
            var bulletPrefab = Add("bullet", true, new bullet { m_damage = 1 });
            var player = Add("Player", true, new Player { m_hpMax = 3, m_hp = 3, bulletPrefab = bulletPrefab });
            player.transform.position = new Vector3(-6, 0, 0);
            var enemy = Add("Enemy", true, new EnemyControllor { m_damage = 1, m_hpMax = 1, m_hp = 1 });
            var enemy2 = Add("Enemy2", true, new EnemyControllor2 { m_damage = 1, m_hpMax = 2, m_hp = 2 });
            return new[]
            {
                player,
                Add("EnemyGenerater", false, new EnemyGenerater { enemyPrefab = enemy }),
                Add("EnemyGenerater2", false, new EnemyGenerater2 { enemyPrefab = enemy2 }),
                Add("BossGenerator", false, new BossGenerator { Boss_Prefab = boss }),
            };
        };
    }

    /// <summary>
    /// The collider goes in before the script, and the script is the only MonoBehaviour added,
    /// which Describe relies on when it takes the first one.
    /// </summary>
    static GameObject Add(string name, bool collider, MonoBehaviour script)
    {
        var obj = new GameObject(name);
        if (collider)
        {
            obj.AddComponent(new Collider2D());
        }
        obj.AddComponent(script);
        return obj;
    }

    static void Main()
    {
        AddScenes();
        Engine.Load("TitleScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line such as "30 Space" runs 30 frames holding Space, and a line with no leading
            // number runs one frame. The keys stay held for the whole batch, so a key counts as
            // newly pressed only on the batch's first frame.
            int frames = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
            // Words that start with a digit are skipped, which drops the count; every other word
            // must name a KeyCode, or Enum.Parse throws.
            var keys = words.Where(w => !char.IsDigit(w[0])).Select(Enum.Parse<KeyCode>).ToArray();
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
            Console.WriteLine($"{Engine.frameCount} {Engine.sceneName}" + string.Concat(Engine.objects.Where(o => o.activeSelf).Select(Describe)));
        }
    }

    static string Describe(GameObject obj)
    {
        var script = obj.GetComponent<MonoBehaviour>();
        // m_hp is read by reflection as a public field, so a script without one prints no hp.
        var hp = script.GetType().GetField("m_hp")?.GetValue(script);
        return $"  {obj.name} {obj.transform.position}" + (hp == null ? "" : $" hp {hp}");
    }
}
