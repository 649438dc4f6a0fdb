using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class BundleTests
{
    /// <summary>
    /// An empty component, there only because coroutines are started on a MonoBehaviour.
    /// </summary>
    class Runner : MonoBehaviour { }

    /// <summary>
    /// xUnit builds a new instance for each test, so each test writes into its own fresh temp
    /// directory.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("bundles").FullName;
    readonly List<string> progress = new List<string>();

    /// <summary>
    /// Kept as "p index/count name", so the callback 0, 1, 2, "lvl" becomes "0 1/2 lvl".
    /// </summary>
    void Progress(float p, int index, int count, string name) { progress.Add(p + " " + index + "/" + count + " " + name); }

    void File(string path, string text)
    {
        // WriteAllText doesn't create folders, so the parent path is made first.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, path)));
        System.IO.File.WriteAllText(Path.Combine(dir, path), text);
    }

    /// <summary>An asset bundle as the engine stand-in reads it: a zip, one asset an entry.</summary>
    void Bundle(string path, params string[] entries)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, path)));
        // ZipArchiveMode.Create refuses an existing file, and U5Files writes the same bundles
        // twice in one test; Delete does nothing when the file is absent.
        System.IO.File.Delete(Path.Combine(dir, path));
        // entries alternate entry name and text, so ("a.txt", "A") gives one entry holding A.
        using (var zip = ZipFile.Open(Path.Combine(dir, path), ZipArchiveMode.Create))
            for (int i = 0; i < entries.Length; i += 2)
                using (var w = new StreamWriter(zip.CreateEntry(entries[i]).Open())) w.Write(entries[i + 1]);
    }

    static MonoBehaviour Run(System.Collections.IEnumerator routine)
    {
        // The asserts that follow assume one second of host time lets the routine finish.
        var runner = new GameObject("runner", typeof(Runner)).GetComponent<Runner>();
        runner.StartCoroutine(routine);
        Host.Run(1);
        return runner;
    }

    Pritaza.RemoteBundleLoader Remote(string json)
    {
        World.Reset();
        // The loader, given the directory's url, reads android/bundle.json and the
        // android/<name>.unity3d bundles it lists.
        File("android/bundle.json", json);
        Bundle("android/ui.unity3d", "title.txt", "Title", "logo.txt", "Logo");
        Bundle("android/lvl.unity3d", "level1.txt", "L1");
        var loader = new Pritaza.RemoteBundleLoader("file://" + dir);
        Run(loader.Setup(Progress));
        return loader;
    }

    /// <summary>
    /// Two bundles, ui at version 1 and lvl at version 2; the crc field must be present, as the
    /// malformed test shows.
    /// </summary>
    const string Listed = "[{\"name\":\"ui\",\"version\":1,\"crc\":0},{\"name\":\"lvl\",\"version\":2,\"crc\":0}]";

    [Fact]
    public void RemoteLoaderDownloadsTheListedBundles()
    {
        var loader = Remote(Listed);
        Assert.True(loader.IsReady());
        // One line before the list is read (0 of 0), one before each download with its index and
        // name, and a final 1 at 2 of 2.
        Assert.Equal(new[] { "0 0/0 ", "0 0/2 ui", "0 1/2 lvl", "1 2/2 " }, progress);
        Assert.Equal("Logo", loader.Load<TextAsset>("ui", "logo").text);
        // The main asset is the first zip entry, title.txt, whatever name is passed.
        Assert.Equal("Title", loader.LoadMainAsset<TextAsset>("ui", "any").text);
        Assert.Null(loader.Load<TextAsset>("missing", "logo"));
        Object loaded = null;
        Run(loader.Load("lvl", "level1", typeof(TextAsset), a => loaded = a));
        Assert.Equal("L1", ((TextAsset)loaded).text);
    }

    [Fact]
    public void CachedBundlesReportNoProgress()
    {
        var loader = Remote(Listed);
        progress.Clear();
        loader.Unload(false);
        var again = new Pritaza.RemoteBundleLoader("file://" + dir);
        Run(again.Setup(Progress));
        Assert.True(again.IsReady());
        // Nothing is downloaded, so only the opening and closing lines appear, both at 0 of 0.
        Assert.Equal(new[] { "0 0/0 ", "1 0/0 " }, progress);
    }

    [Fact]
    public void MalformedEntryOrFailedDownloadLeavesItNotReady()
    {
        // An entry without a crc field is enough to leave the loader not ready.
        Assert.False(Remote("[{\"name\":\"ui\",\"version\":1}]").IsReady());
        // nothing.unity3d doesn't exist yet, so its download fails after ui has loaded.
        Assert.False(Remote("[{\"name\":\"ui\",\"version\":1,\"crc\":0},{\"name\":\"nothing\",\"version\":1,\"crc\":0}]").IsReady());
        // The bundles loaded before the failure are unloaded, so a later try can load them again.
        Bundle("android/nothing.unity3d", "n.txt", "N");
        var retry = new Pritaza.RemoteBundleLoader("file://" + dir);
        Run(retry.Setup(Progress));
        Assert.True(retry.IsReady());
    }

    void U5Files()
    {
        World.Reset();
        // The manifest bundle is named after the platform folder and lists each bundle with a
        // hash; list.json adds the need and load flags.
        Bundle("android/android", "AssetBundleManifest", "ui h1\nlvl h2\nextra h3");
        File("android/list.json", "[{\"name\":\"ui\",\"need\":1},{\"name\":\"lvl\",\"need\":0},{\"name\":\"extra\",\"need\":1,\"load\":false}]");
        Bundle("android/ui", "title.txt", "Title");
        Bundle("android/lvl", "level1.txt", "L1");
        Bundle("android/extra", "bonus.txt", "B");
    }

    [Fact]
    public void U5LoaderIsReadyEarlyWhileAnOptionalBundleDownloads()
    {
        U5Files();
        var loader = new Pritaza.U5RemoteBundleLoader("file://" + dir);
        int skips = 0;
        // The skip callback must run exactly once and find the loader already ready.
        loader.SetupSkip(() => { skips++; Assert.True(loader.IsReady()); });
        Run(loader.Setup(Progress));
        Assert.Equal(1, skips);
        // Three bundles are counted, but only ui and lvl get a download line before the end, and
        // extra, marked load false, can't be loaded afterwards.
        Assert.Equal(new[] { "0 0/0 ", "0 0/3 ui", "0 1/3 lvl", "1 3/3 " }, progress);
        Assert.Equal("Title", loader.Load<TextAsset>("ui", "title").text);
        Assert.Null(loader.Load<TextAsset>("extra", "bonus"));
        Assert.Null(loader.Load<TextAsset>("unlisted", "title"));
        Object loaded = null;
        Run(loader.Load("lvl", "level1", typeof(TextAsset), a => loaded = a));
        Assert.Equal("L1", ((TextAsset)loaded).text);
    }

    [Fact]
    public void U5LoaderLoadsManualBundlesAndStopsOnSkip()
    {
        U5Files();
        var loader = new Pritaza.U5RemoteBundleLoader("file://" + dir);
        // Naming extra in the list passed to Setup makes it loadable despite its load flag.
        Run(loader.Setup(Progress, new List<string> { "extra" }));
        Assert.Equal("B", loader.Load<TextAsset>("extra", "bonus").text);

        U5Files();
        progress.Clear();
        var skipped = new Pritaza.U5RemoteBundleLoader("file://" + dir);
        // Skip before Setup stops the loader after the first download line and leaves it not
        // ready.
        skipped.Skip();
        Run(skipped.Setup(Progress));
        Assert.Equal(new[] { "0 0/0 ", "0 0/3 ui" }, progress);
        Assert.False(skipped.IsReady());
    }

    [Fact]
    public void NoticeLoaderListsAndLoadsItsBundles()
    {
        World.Reset();
        Bundle("android_news/android_news", "AssetBundleManifest", "news1 a1\nnews2 a2");
        Bundle("android_news/news1", "notice.txt", "Hello");
        var loader = NoticeBundleLoader.New("file://" + dir + "/");
        // New hands back the same loader for the same url.
        Assert.Same(loader, NoticeBundleLoader.New("file://" + dir + "/"));
        string[] names = null;
        // The bundle names come from the manifest under android_news; news2 is listed though no
        // bundle file exists for it.
        loader.Setup(n => names = n);
        Host.Run(1);
        Assert.Equal(new[] { "news1", "news2" }, names);
        Object notice = null;
        // The asset is found by file name without extension, so notice.txt answers to notice.
        loader.LoadBundle("news1", "notice", a => notice = a);
        Host.Run(1);
        Assert.Equal("Hello", ((TextAsset)notice).text);
    }
}
