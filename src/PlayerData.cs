/*
 * Serializable snapshot of a Player that SaveSystem writes as JSON to a slot file and
 * SaveLoadManager reads back for the slot screens. The constructor copies the player's values
 * once, so later changes to the player never reach an existing snapshot.
 */
using UnityEngine;


[System.Serializable]
public class PlayerData
    {
    public string name;
    public int level;
    public float getExp;
    public float experience;
    public float experienceRequired;
    public float experiencedMultiply;

    public float Health;
    public float maxHealth;

    public float Mana;
    public float MaxMana;

    /// <summary>
    /// The player's transform x, y and z at save time, in that order.
    /// </summary>
    public float[] position;


    //SavePlayer Data
    public int soul;

    public float SHPValue;
    public float SMPValue;
    public float BHPValue;
    public float BMPValue;

    /// <summary>
    /// The constructor does not set these skill fields, so a fresh snapshot holds 0 in each of
    /// them.
    /// </summary>
    public int levelSkill1;
    public int levelSkill2;
    public int levelSkill3;

    public float damageSkill1;
    public float damageSkill2;
    public float damageSkill3;
    

    /// <summary>
    /// Must be given a live Player, because every field is read from it and from its transform.
    /// </summary>
    public PlayerData(Player player)
        {
        name = player.inputNameString;
        level = player.level;
        getExp = player.getExp;
        experience = player.experience;
        experienceRequired = player.experienceRequired;
        experiencedMultiply = player.experienceMultiply;

        Health = player.health;
        maxHealth = player.maxHealth;

        Mana = player.mana;
        MaxMana = player.maxMana;

        soul = player.Soul;

        position = new float[3];
        position[0] = player.transform.position.x;
        position[1] = player.transform.position.y;
        position[2] = player.transform.position.z;

        SHPValue = player.SHPValue;

        BHPValue = player.BHPValue;

        SMPValue = player.SMPValue;

        BMPValue = player.BMPValue;

        }
    }
