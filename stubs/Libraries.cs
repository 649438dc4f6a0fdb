// Stand-ins for two small outside libraries: CLZF2 (compression, handed on to the framework's
// Deflate) and AppsFlyer (attribution events, recorded).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

public static class CLZF2
{
    public static byte[] Compress(byte[] inputBytes)
    {
        // Produces raw Deflate bytes rather than the LZF format of the real CLZF2, so data written
        // by one cannot be read by the other.
        var output = new MemoryStream();
        using (var deflate = new DeflateStream(output, CompressionLevel.Optimal)) deflate.Write(inputBytes, 0, inputBytes.Length);
        return output.ToArray();
    }

    public static byte[] Decompress(byte[] inputBytes)
    {
        var output = new MemoryStream();
        using (var deflate = new DeflateStream(new MemoryStream(inputBytes), CompressionMode.Decompress)) deflate.CopyTo(output);
        return output.ToArray();
    }
}

public static class AppsFlyer
{
    public static List<string> events = new List<string>();

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        events.Add(eventName + " " + string.Join("&", eventValues.Select(v => v.Key + "=" + v.Value)));
    }
}
