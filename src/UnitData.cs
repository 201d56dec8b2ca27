/// <summary>
/// One car card: MoveSpd and Weight run from 1 to 100.
/// </summary>
public class UnitData
{
    public int MoveSpd;
    public int Weight;

    public UnitData(int moveSpd, int weight)
    {
        MoveSpd = moveSpd;
        Weight = weight;
    }
}
