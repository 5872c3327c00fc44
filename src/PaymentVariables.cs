using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The player's coins and what the player owns, kept in PlayerPrefs. Coins are under
/// "Player Cash", the key the drum scene keeps them under. Owned songs and instruments are lists of
/// ids separated by ','; nothing is owned at first.
/// </summary>
public static class PaymentVariables
{
    const string CASH_KEY = "Player Cash";
    const string SONGS_KEY = "Player Songs";
    const string INSTRUMENTS_KEY = "Player Instruments";

    public static int GetPlayersCash()
    {
        return PlayerPrefs.GetInt(CASH_KEY);
    }

    public static void AddPlayersCash(int cash)
    {
        PlayerPrefs.SetInt(CASH_KEY, GetPlayersCash() + cash);
        PlayerPrefs.Save();
    }

    public static List<int> GetPlayerSongs()
    {
        return GetIds(SONGS_KEY);
    }

    public static bool IsInstrumentEnable(int instrumentId)
    {
        return GetIds(INSTRUMENTS_KEY).Contains(instrumentId);
    }

    private static List<int> GetIds(string key)
    {
        List<int> ids = new List<int>();
        foreach (string id in PlayerPrefs.GetString(key, "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            ids.Add(Int32.Parse(id));
        }
        return ids;
    }
}
