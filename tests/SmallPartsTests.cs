/*
 * Unit checks for small helpers: typed storage, the debug label, texture memory logging, random
 * percents and hex timestamp text, the error popup, the looped-effect timer and collision sliding.
 * Tests whose results depend on engine time or scene state first build the scene or reset the
 * engine.
 */
using System.Collections.Generic;
using System.Linq;
using CustomUtility;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SmallPartsTests
{
    [Fact]
    public void StorageKeepsListsAndValues()
    {
        var storage = new GeneralDataStorage();
        storage.SaveListData(new List<string> { "a", "b" }, "list");
        Assert.Equal(new[] { "a", "b" }, storage.LoadListData<List<string>>("list"));
        // A key that was never saved loads as an empty list, not null.
        Assert.Empty(storage.LoadListData<List<string>>("missing"));
        storage.SetString("s", "x");
        storage.SetInt("i", 3);
        storage.SetFloat("f", 1.5f);
        Assert.Equal(("x", 3, 1.5f), (storage.GetString("s"), storage.GetInt("i"), storage.GetFloat("f")));
        storage.DeleteKey("s");
        // After DeleteKey, GetString with no default returns an empty string, and absent keys
        // return the default passed in.
        Assert.Equal(("", "d", 7, 2f), (storage.GetString("s"), storage.GetString("s", "d"), storage.GetInt("j", 7), storage.GetFloat("g", 2f)));
    }

    [Fact]
    public void DebugLinesAreDrawnAsOneGrowingLabel()
    {
        Scene.Build();
        Engine.Run(0.02f);
        DgMgr.Instance.Dg("one");
        Engine.Run(0.02f);
        DgMgr.Instance.Dg("two");
        Engine.Run(0.02f);
        // Two Dg calls over three frames give a single drawn label whose text gains one
        // newline-ended line per call.
        Assert.Equal(new[] { ("one\ntwo\n", 45) }, GUILayout.drawn);
    }

    [Fact]
    public void MemoryLogListsTexturesWithTheirSize()
    {
        Engine.Reset();
        new Texture2D(4, 2, TextureFormat.RGB24, false).name = "sky";
        // A 4×2 RGB24 texture without mipmaps holds 8 pixels × 3 bytes = 24 bytes.
        Assert.Equal("Texture object sky using: 24Bytes\n", StoreTests.Logged(ProfileMemory.GetAssetMemoryList));
    }

    [Fact]
    public void RandomPercentsAndHexText()
    {
        // RandomPercent(4) yields steps of 100/4, so five values including both 0 and 100; 200
        // draws make a missing value very unlikely.
        var percents = Enumerable.Range(0, 200).Select(i => CustomMath.RandomPercent(4)).Distinct().OrderBy(p => p);
        Assert.Equal(new[] { 0, 25, 50, 75, 100 }, percents);
        Assert.Equal(new[] { 0, 1, 2, 3 }, Enumerable.Range(0, 200).Select(i => CustomMath.RandomPercentNoClamp(3)).Distinct().OrderBy(p => p));
        Engine.Reset();
        // With 2200 seconds of engine time, the middle hex field is expected at 2,200,000,000, one
        // million per second, within ±20000.
        Engine.Run(2200f);
        string[] parts = CustomText.GetCustomText().Split('-');
        Assert.Equal(3, parts.Length);
        Assert.Equal(2200000000L, System.Convert.ToInt64(parts[1], 16), 20000L);
    }

    [Fact]
    public void ErrorPopupShowsAndCloses()
    {
        ErrorPopupComponent popup = Scene.Part<ErrorPopupComponent>("Error", null, false);
        popup.title = Scene.Part<Text>("Title", popup.transform);
        popup.ContextText = Scene.Part<TMPro.TextMeshProUGUI>("Context", popup.transform);
        popup.Pop("Oops", "first");
        // A second Pop overwrites the first title and text rather than queueing them.
        popup.Pop("Network", "second");
        Assert.Equal(("Network", "second", true), (popup.title.text, popup.ContextText.text, popup.gameObject.activeSelf));
        popup.Close();
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void LoopedEffectStopsAfterItsDuration()
    {
        Engine.Reset();
        ParticleSystem particles = Scene.Part<ParticleSystem>("Effect");
        CFX_Demo_Translate move = particles.gameObject.AddComponent<CFX_Demo_Translate>();
        particles.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
        // Two cycles show that turning the object off and on restarts the timer: it is still
        // running at 2.4 s and stopped by 2.6 s.
        for (int cycle = 0; cycle < 2; cycle++)
        {
            move.enabled = true;
            particles.gameObject.SetActive(false);
            particles.gameObject.SetActive(true);
            Engine.Run(2.4f);
            Assert.True(move.enabled);
            Engine.Run(0.2f);
            Assert.False(move.enabled);
            Assert.True(particles.isStopped);
        }
    }

    [Fact]
    public void BodiesSlideAlongWallsAndCars()
    {
        Scene scene = Scene.Build();
        Rigidbody body = Scene.Part<Rigidbody>("Body");
        body.gameObject.AddComponent<ColliderBounce>();
        foreach (Component other in new Component[] { scene.wall, scene.gm })
        {
            // The tag is chosen per pass so that both the Wall and the Car cases are covered.
            other.gameObject.tag = other == scene.gm ? "Car" : "Wall";
            // The velocity is set and one step is run so that the component sees (3,0,-4) before
            // the contact; it is then zeroed, which shows that the result is computed from that
            // earlier value.
            body.velocity = new Vector3(3, 0, -4);
            Engine.Run(0.02f);
            body.velocity = Vector3.zero;
            body.gameObject.SendMessage("OnCollisionEnter", new Collision(other.GetComponent<Collider>() ?? other.gameObject.AddComponent<Collider>(), new ContactPoint(Vector3.zero, new Vector3(0, 0, 1))));
            // The expected (5,0,0) equals removing the part along the normal (0,0,1), which leaves
            // (3,0,0), and scaling it back to the earlier speed of 5.
            Assert.Equal(new Vector3(5, 0, 0), body.velocity);
            Assert.Equal(Vector3.right, body.transform.forward);
        }
    }
}
