/*
 * Writes GameInfo.current to savedGame.gd under Application.persistentDataPath with
 * DataContractSerializer, and reads it back into savedGame. Save replaces any earlier file. Load
 * changes nothing when no file exists and sets only savedGame, not GameInfo.current.
 */
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

public static class SaveLoad
{
    public static GameInfo savedGame;

    public static void Save()
    {
        savedGame = GameInfo.current;
        using (FileStream file = File.Create(Application.persistentDataPath + "/savedGame.gd"))
        {
            new DataContractSerializer(typeof(GameInfo)).WriteObject(file, savedGame);
        }
    }

    public static void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/savedGame.gd"))
        {
            using (FileStream file = File.Open(Application.persistentDataPath + "/savedGame.gd", FileMode.Open))
            {
                savedGame = (GameInfo)new DataContractSerializer(typeof(GameInfo)).ReadObject(file);
            }
        }
    }
}
