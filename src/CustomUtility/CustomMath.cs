/*
 * Random whole numbers from 0 to maxPercent: RandomPercent rescales the draw onto 0–100, while
 * RandomPercentNoClamp returns it unchanged.
 */
using UnityEngine;

namespace CustomUtility
{
    public static class CustomMath
    {
        public static int RandomPercent(int maxPercent)
        {
            // The integer Range excludes its upper bound, so the draw is 0..maxPercent inclusive.
            // For example, maxPercent 50 and a draw of 25 give 0.5, which returns 50.
            float ranVal = (float)Random.Range(0, maxPercent + 1) / maxPercent;
            return (int)(ranVal * 100);
        }
        public static int RandomPercentNoClamp(int maxPercent)
        {
            return Random.Range(0,maxPercent+1);
        }

    }
}
