/// <summary>
/// The song and instrument chosen in the menus. currentSongId is -1 while no song is selected.
/// </summary>
public static class SongVariables
{
    public static int currentSongId = -1;
    public static int currentInstrumentId;
    public static int difficulty;
}
