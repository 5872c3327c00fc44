namespace Assets
{
    /// <summary>
    /// CanvasRecordingsScene's lastTone field; nothing in this code calls it.
    /// </summary>
    public class Tone
    {
    }
}
