/*
 * Checks the saving and masking helpers without a scene. Prefs and StringSet must survive Save and
 * Load, and Utils encode and decode must round-trip with or without compression. The EV types must
 * return their value while storing it masked and report tampering to a static listener, and
 * ScoreData must pack three fields into one uint.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

public class SavedDataTests
{
    /// <summary>
    /// Counts the tampering reports passed to it.
    /// </summary>
    class Listener : Pritaza.EVListener
    {
        public int heard;
        public void OnEVEvent() { heard++; }
    }

    [Fact]
    public void PrefsKeepValuesAndComeBackFromSave()
    {
        var prefs = new Pritaza.Prefs();
        prefs.SetInt("i", 7);
        prefs.SetFloat("f", 1.5f);
        prefs.SetString("s", "text");
        prefs.SetInt("gone", 1);
        // Deleted before saving, so the loaded copy must not have the key.
        prefs.DeleteKey("gone");
        Assert.Equal(3, prefs.GetInt("missing", 3));
        var loaded = Pritaza.Prefs.Load(prefs.Save());
        Assert.Equal(7, loaded.GetInt("i", 0));
        Assert.Equal(1.5f, loaded.GetFloat("f", 0));
        Assert.Equal("text", loaded.GetString("s"));
        Assert.False(loaded.HasKey("gone"));
        loaded.DeleteAll();
        Assert.False(loaded.HasKey("i"));
    }

    [Fact]
    public void StringSetLoadReplacesAndLoadFromBuilds()
    {
        var set = new Pritaza.StringSet();
        set.Add("a");
        set.Add("b");
        string saved = set.Save();
        var other = new Pritaza.StringSet();
        other.Add("c");
        // Load replaces the set's contents, so "c" is gone afterwards.
        other.Load(saved);
        Assert.True(other.Contains("a") && other.Contains("b") && !other.Contains("c"));
        Assert.True(Pritaza.StringSet.LoadFrom(saved).Contains("b"));
    }

    [Fact]
    public void EncodeRoundTripsWithAndWithoutCompressionAndRefusesOtherTypes()
    {
        var prefs = new Pritaza.Prefs();
        prefs.SetString("k", new string('x', 500));
        string plain = prefs.Save();
        object data = Pritaza.Utils.decode(plain, false);
        string packed = Pritaza.Utils.encode(data, true);
        // Five hundred repeated characters compress well, so the packed text must be shorter.
        Assert.True(packed.Length < plain.Length);
        Assert.Equal(plain, Pritaza.Utils.encode(Pritaza.Utils.decode(packed, true), false));
        Assert.Throws<SerializationException>(() => Pritaza.Utils.decode(Pritaza.Utils.encode(new System.Collections.ArrayList(), false), false));
    }

    [Fact]
    public void MaskedValuesComeBackAndTamperingIsHeard()
    {
        var listener = new Listener();
        Pritaza.BaseEV.SetListener(listener);
        var i = new Pritaza.EV_int(1234567);
        var f = new Pritaza.EV_float(2.5f);
        var d = new Pritaza.EV_double(-3.25);
        Assert.Equal(1234567, i.v);
        Assert.Equal(2.5f, f.v);
        Assert.Equal(-3.25, d.v);
        FieldInfo stored = typeof(Pritaza.EV<int>).GetField("stored_", BindingFlags.Instance | BindingFlags.NonPublic);
        var masked = new Pritaza.EV_int(0);
        int key = (int)stored.GetValue(masked);
        // A stored field of 0 for the value 0 would mean no masking; a nonzero field shows the
        // value is combined with a key.
        Assert.NotEqual(0, key);
        Assert.Equal(0, listener.heard);
        // Flipping the lowest stored bit turns 1234567 into 1234566 on read, and that read reports
        // one tamper.
        stored.SetValue(i, (int)stored.GetValue(i) ^ 1);
        Assert.Equal(1234566, i.v);
        Assert.Equal(1, listener.heard);
        // The listener is static, so it is cleared for later tests.
        Pritaza.BaseEV.SetListener(null);
    }

    [Fact]
    public void ScoreDataPacksStarModeAndLevel()
    {
        var data = new fbm.ScoreData { _Star = 3, _LastMode = 1, _LastLevel = 5 };
        // In 0x00034005 the star 3 appears as 0x30000, the mode 1 as 0x4000 and the level 5 in the
        // lowest bits.
        Assert.Equal(0x00034005u, data.GetInt());
        var back = fbm.ScoreData.FromUInt(0x00034005u);
        Assert.Equal(new uint[] { 3, 1, 5 }, new[] { back._Star, back._LastMode, back._LastLevel });
    }
}
