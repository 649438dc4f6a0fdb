using UnityEngine;

/// <summary>
/// The player's saved game data, kept in PlayerPrefs.
/// </summary>
public class Utils
{
    public class GameSave
    {
        public int level;
        public int gold;
    }

    public static GameSave getGameData()
    {
        GameSave data = new GameSave();
        data.level = PlayerPrefs.GetInt("level", 0);
        data.gold = PlayerPrefs.GetInt("gold", 0);
        return data;
    }

    /// <summary>
    /// -1 leaves that value as it is.
    /// </summary>
    public static void setGameData(int level, int gold)
    {
        if (level != -1)
            PlayerPrefs.SetInt("level", level);
        if (gold != -1)
            PlayerPrefs.SetInt("gold", gold);
        PlayerPrefs.Save();
    }
}
