using System.Collections.Generic;

public static class DataMgr
{
    /// <summary>
    /// Cards by card type; the type also names the model under Resources/Cards.
    /// </summary>
    public static UnitData[] UnitTable =
    {
        new UnitData(50, 50),
        new UnitData(80, 20),
        new UnitData(20, 80),
        new UnitData(65, 35),
        new UnitData(35, 65),
        new UnitData(100, 100)
    };

    /// <summary>
    /// The top speed, BasicSpd + VarationSpd, stays under the crash speed of PlayerCtrl.IsCrash
    /// (about 3.16), so that only bumps take control away.
    /// </summary>
    public static Dictionary<string, float> ValueTable = new Dictionary<string, float>
    {
        { "BasicSpd", 2f },
        { "VarationSpd", 1f },
        { "BasicWgt", 5f },
        { "VarationWgt", 15f }
    };
}
