/// <summary>
/// Enums for who drives a car and which team it plays on.
/// </summary>
public class DataType
{
    public enum OwnType
    {
        Player,
        Ai
    }

    public enum TeamType
    {
        Red,
        Blue
    }
}
