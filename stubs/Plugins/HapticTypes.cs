// Stand-in for the Nice Vibrations plug-in's haptic types.
namespace MoreMountains.NiceVibrations;

public enum HapticTypes
{
    MediumImpact
}
