/*
 * Holds the player's board size, voice and letter case, and persists them in PlayerPrefs under one
 * key per field.
 */
using UnityEngine;

public class GameSettings
{
    public enum GameTypes
    {
        Uppercase,
        Lowercase
    }

    public int CardColumns = 4;
    public int CardRows = 4;
    public int CurrentVoiceIndex = 0;
    public GameTypes GameType;
    
    public void Save()
    {
        PlayerPrefs.SetInt("CardColumns", CardColumns);
        PlayerPrefs.SetInt("CardRows", CardRows);
        PlayerPrefs.SetInt("CurrentVoiceIndex", CurrentVoiceIndex);
        PlayerPrefs.SetInt("GameType", (int)GameType);
        PlayerPrefs.Save();
    }

    public void Load()
    {
        CardColumns = PlayerPrefs.GetInt("CardColumns", 4);
        CardRows = PlayerPrefs.GetInt("CardRows", 4);
        CurrentVoiceIndex = PlayerPrefs.GetInt("CurrentVoiceIndex", 0);
        // The Load defaults equal the field initializers, so a first run gets a 4 by 4 uppercase
        // board with voice 0.
        GameType = (GameTypes) PlayerPrefs.GetInt("GameType", (int) GameTypes.Uppercase);
    }
}
