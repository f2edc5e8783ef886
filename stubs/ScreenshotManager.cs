// Stand-in of the third-party screenshot plug-in that ShareBehaviour calls, not the plug-in: the
// engine stand-in draws nothing, so the saved screen is a blank PNG of the screen's size.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;

public static class ScreenshotManager
{
    public static event Action ScreenshotFinishedSaving;

    /// <summary>
    /// A coroutine: after the frame, writes persistentDataPath/albumName/fileName_n.png with a new n,
    /// then raises ScreenshotFinishedSaving when callback is true.
    /// </summary>
    public static IEnumerator Save(string fileName, string albumName, bool callback)
    {
        yield return null;
        string dir = Path.Combine(Application.persistentDataPath, albumName);
        Directory.CreateDirectory(dir);
        int n = 1;
        while (File.Exists(Path.Combine(dir, fileName + "_" + n + ".png"))) n++;
        File.WriteAllBytes(Path.Combine(dir, fileName + "_" + n + ".png"), BlankPng(Screen.width, Screen.height));
        if (callback && ScreenshotFinishedSaving != null) ScreenshotFinishedSaving();
    }

    static byte[] BlankPng(int width, int height)
    {
        MemoryStream pixels = new MemoryStream();
        using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
        {
            // Each row: filter type 0, then black RGB pixels.
            byte[] row = new byte[1 + width * 3];
            for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
        }
        byte[] header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, width);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
        header[8] = 8; // bits a sample
        header[9] = 2; // RGB
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
        Chunk(png, "IHDR", header);
        Chunk(png, "IDAT", pixels.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    /// <summary>Length, type, data and the CRC-32 of type and data.</summary>
    static void Chunk(Stream png, string type, byte[] data)
    {
        byte[] chunk = new byte[12 + data.Length];
        BinaryPrimitives.WriteInt32BigEndian(chunk, data.Length);
        for (int i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
        data.CopyTo(chunk, 8);
        uint crc = 0xFFFFFFFF;
        for (int i = 4; i < 8 + data.Length; i++)
        {
            crc ^= chunk[i];
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        BinaryPrimitives.WriteUInt32BigEndian(chunk.AsSpan(8 + data.Length), ~crc);
        png.Write(chunk, 0, chunk.Length);
    }
}
