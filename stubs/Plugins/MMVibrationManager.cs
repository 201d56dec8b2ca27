// Stand-in for the Nice Vibrations plug-in, a device: it keeps what it was asked for.
using System.Collections.Generic;

namespace MoreMountains.NiceVibrations;

public static class MMVibrationManager
{
    public static List<HapticTypes> haptics = new List<HapticTypes>();

    public static void Haptic(HapticTypes type)
    {
        haptics.Add(type);
    }
}
