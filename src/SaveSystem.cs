/*
 * Reads and writes the three JSON save files Soul1.lancer, Soul2.lancer and Soul3.lancer in
 * Application.persistentDataPath. SavePlayer takes a snapshot of a Player as a PlayerData and
 * overwrites that slot's file. Each LoadPlayer method parses its file back into a new PlayerData.
 * SaveLoadManager calls both sides and checks File.Exists before loading.
 */
using System.IO;
using UnityEngine;

public static class SaveSystem
    {
    public static void SavePlayer(Player player, int saveSlots) //manggil player dari playerDataSave
        {
        // Slots are numbered 1 to 3. Any other number, including 0, matches no branch and writes
        // nothing.
        if (saveSlots == 1)
            {
            string path = Application.persistentDataPath + "/Soul1.lancer";

            PlayerData data = new PlayerData(player);

            // WriteAllText replaces any earlier save in the slot, so each slot holds a single
            // snapshot.
            File.WriteAllText(path, JsonUtility.ToJson(data));
            }
        else if (saveSlots == 2)
            {
            string path = Application.persistentDataPath + "/Soul2.lancer";

            PlayerData data = new PlayerData(player);

            File.WriteAllText(path, JsonUtility.ToJson(data));
            }
        else if (saveSlots == 3)
            {
            string path = Application.persistentDataPath + "/Soul3.lancer";

            PlayerData data = new PlayerData(player);

            File.WriteAllText(path, JsonUtility.ToJson(data));
            }

        }

    //method LoadPlayer (slot 1,[ceritanya kita menggunakan 3 save])

    //PlayerData yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave pertama
    public static PlayerData LoadPlayer1()
        {
        string path = Application.persistentDataPath + "/Soul1.lancer";
        // A missing file logs an error and returns null, so callers must check for the file or for
        // null first.
        if (File.Exists(path))
            {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));

            return data;

            }
        else
            {
            Debug.LogError("Save File Not Found" + path);
            return null;
            }
        }

    //PlayerData yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave kedua
    public static PlayerData LoadPlayer2()
        {
        string path = Application.persistentDataPath + "/Soul2.lancer";
        // Same rule as LoadPlayer1, for Soul2.
        if (File.Exists(path))
            {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));

            return data;

            }
        else
            {
            Debug.LogError("Save File Not Found" + path);
            return null;
            }
        }
    //PlayerData yang ini berguna pada saat mau melakukan save game.// ini untuk SlotSave ketiga
    public static PlayerData LoadPlayer3()
        {
        string path = Application.persistentDataPath + "/Soul3.lancer";
        // Same rule as LoadPlayer1, for Soul3.
        if (File.Exists(path))
            {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));

            return data;

            }
        else
            {
            Debug.LogError("Save File Not Found" + path);
            return null;
            }
        }




    }
