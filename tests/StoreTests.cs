/*
 * Drives store set-up and purchases through StoreStandIn.store and captures console output to
 * check what is logged. Each test lists products as gold0, gold1 and so on before building the
 * scene, with titles that end in the suffix read from IAPMgr.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    // The app-name suffix that IAPMgr looks for, read from its own code.
    static string Suffix()
    {
        // Finds the first index k where the byte at k and the byte four after it match the two
        // constants, reads the four bytes after k as an Int32 token and resolves it to a string in
        // the module; First throws if there is no match.
        MethodInfo m = typeof(IAPMgr).GetMethod("OnInitialized");
        byte[] il = m.GetMethodBody().GetILAsByteArray();
        // The range stops four short of the end so that il[k + 4] stays inside the array.
        int i = Enumerable.Range(0, il.Length - 4).First(k => il[k] == 0x72 && il[k + 4] == 0x70);
        return m.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
    }

    public static string Logged(Action act)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            // Restored in finally, because the console writer is process-wide and a throwing
            // action would otherwise leave later tests writing into this log.
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static string Start(params string[] titles)
    {
        // The store is shared across tests, so earlier listings are cleared first.
        StoreStandIn.store.listed.Clear();
        for (int i = 0; i < titles.Length; i++)
            StoreStandIn.store.List("gold" + i, titles[i]);
        return Logged(() =>
        {
            Scene.Build();
            Engine.Run(0.1f);
        });
    }

    [Fact]
    public void StoreSetUpListsEachProduct()
    {
        string log = Start("Gold " + Suffix(), "A big bag of gold coins " + Suffix());
        Assert.Contains("gold0 : Gold " + Suffix(), log);
        Assert.Contains("gold1 : A big bag of gold coins " + Suffix(), log);
    }

    [Fact]
    public void NoProductsLogsTheReason()
    {
        Assert.Contains("NoProductsAvailable", Start());
    }

    [Fact]
    public void AFailedPurchaseIsLogged()
    {
        Start("Gold " + Suffix());
        Assert.Contains("PaymentDeclined", Logged(() => StoreStandIn.store.Purchase("gold0")));
    }
}
