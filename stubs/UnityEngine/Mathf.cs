// Stand-in for Unity's Mathf.
using System;

namespace UnityEngine;

public static class Mathf
{
    public const float Deg2Rad = (float)(Math.PI / 180);
    public const float Rad2Deg = (float)(180 / Math.PI);

    public static float Abs(float f) => Math.Abs(f);
    public static float Sqrt(float f) => (float)Math.Sqrt(f);
    public static float Sin(float f) => (float)Math.Sin(f);
    public static float Cos(float f) => (float)Math.Cos(f);
    public static float Asin(float f) => (float)Math.Asin(f);
    public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    public static float Max(float a, float b) => Math.Max(a, b);
    public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
    public static float Clamp01(float v) => Clamp(v, 0, 1);
    public static int CeilToInt(float f) => (int)Math.Ceiling(f);
}
