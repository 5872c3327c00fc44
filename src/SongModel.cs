/// <summary>
/// One song of the song list, as SongTextDatabase reads it.
/// </summary>
public class SongModel
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Author { get; set; }
    public int Category { get; set; }
    public int Price { get; set; }
    public int Percentage { get; set; }
    public int Stars { get; set; }
}
