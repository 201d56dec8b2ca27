/// <summary>
/// Local player's state; myUnit is DataMgr.UnitTable itself, not a copy.
/// </summary>
public class MyInfo
{
    public string Nick = "Player";
    public int SelectIdx;
    public UnitData[] myUnit = DataMgr.UnitTable;
    public bool IsVib = true;
    public int Gold;
}
