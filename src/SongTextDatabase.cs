using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Reads the song list from "Song Bank/songs.txt", in gm.txt's manner: the first line is a header,
/// then one song a line as Id/Name/Author/Category/Price.
/// </summary>
public class SongTextDatabase
{
    private static SongTextDatabase instance;

    private SongTextDatabase() { }

    public static SongTextDatabase Instance()
    {
        if (instance == null)
        {
            instance = new SongTextDatabase();
        }
        return instance;
    }

    public List<SongModel> GetAllSongs()
    {
        TextAsset textAsset = Resources.Load("Song Bank/songs.txt") as TextAsset;
        string[] linesFromFile = Encoding.ASCII.GetString(textAsset.bytes).Split('\n');

        List<SongModel> songs = new List<SongModel>();
        for (int i = 1; i < linesFromFile.Length; i++)
        {
            String[] model = linesFromFile[i].Split('/');
            SongModel song = new SongModel();
            song.Id = Int32.Parse(model[0]);
            song.Name = model[1];
            song.Author = model[2];
            song.Category = Int32.Parse(model[3]);
            song.Price = Int32.Parse(model[4]);
            songs.Add(song);
        }
        return songs;
    }
}
