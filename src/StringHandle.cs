/// <summary>
/// Text forms of values for labels.
/// </summary>
public class StringHandle
{
    /// <summary>
    /// Minutes and seconds: 65 gives "1:05".
    /// </summary>
    public static string getTimeString(int seconds)
    {
        return seconds / 60 + ":" + (seconds % 60).ToString("00");
    }
}
