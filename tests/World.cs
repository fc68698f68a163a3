/*
 * Builds the starting state for each test and the helpers that drive scenes. Fresh points saves at
 * a new temp folder, resets the ads host, clears GameInfo.current and seeds Random. Saved writes a
 * save before a scene opens, and Reload reads it back from disk. Game opens Scene1 and picks out
 * its objects. Tests run one at a time because these values are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts here: a fresh save folder, ads that fill, a fixed seed.
static class World
{
    public static void Fresh(int seed = 1)
    {
        // A new GUID folder per test keeps one test's savedGame.gd from being loaded by the next.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "climbers-tests", Guid.NewGuid().ToString());
        AdsHost.Reset();
        GameInfo.current = null;
        UnityEngine.Random.InitState(seed);
    }

    // A savedGame.gd as the game writes it.
    public static void Saved(Action<GameInfo> set)
    {
        GameInfo g = new GameInfo();
        set(g);
        GameInfo.current = g;
        SaveLoad.Save();
    }

    public static GameInfo Reload()
    {
        // Clearing savedGame makes Load read the file, so the result shows what was really
        // written.
        SaveLoad.savedGame = null;
        SaveLoad.Load();
        return SaveLoad.savedGame;
    }

    public static MenuScript Menu()
    {
        Scenes.Open("MainMenu");
        return Find<MenuScript>("Canvas");
    }

    public static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
        }
    }

    public static int Count(string name) => Host.Objects.Count(o => o.name == name);

    public static GameObject First(string name) => Host.Objects.First(o => o.name == name);
}

// Scene1 opened, with the objects the tests drive.
class Game
{
    public readonly ContinueScript cont;
    public readonly LevelsScript levels;
    public readonly GameObject p1, p2;

    public Game()
    {
        Scenes.Open("Scene1");
        cont = World.Find<ContinueScript>("Canvas");
        levels = World.Find<LevelsScript>("Control_Object");
        p1 = cont.player_01;
        p2 = cont.player_02;
    }

    /// <summary>
    /// One frame runs before the object is returned, so tests touch it after it has gone through
    /// that frame.
    /// </summary>
    public GameObject Put(GameObject prefab, float x = 0, float y = 0)
    {
        GameObject o = UnityEngine.Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);
        Host.Frame();
        return o;
    }

    public GameObject Held => p2.GetComponent<FixedJoint2D>().connectedBody.gameObject;
}
