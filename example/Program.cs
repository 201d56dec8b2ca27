using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene scene = Scene.Build();
        Engine.Run(0.1f);
        Console.WriteLine("== main screen");
        Console.WriteLine(scene.Screen());
    }
}
