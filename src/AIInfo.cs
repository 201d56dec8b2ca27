/// <summary>
/// A computer player's shown nick and card type, an index into DataMgr.UnitTable.
/// </summary>
public class AIInfo
{
    public string Nick;
    public int AICardType;
}
