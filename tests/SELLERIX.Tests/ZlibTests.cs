using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using SELLERIX.Compression;
using SELLERIX.IO.Compression;
using Xunit;

public class ZlibTests
{
    /// <summary>Hands out at most 7 bytes per Read, so compressed input arrives in pieces.</summary>
    private sealed class TrickleStream : MemoryStream
    {
        public TrickleStream(byte[] data) : base(data) { }
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 7));
    }

    private static byte[] Sample()
    {
        var random = new Random(1);
        var data = new MemoryStream();
        for (int i = 0; i < 3000; i++)
        {
            byte[] line = Encoding.ASCII.GetBytes($"line {i % 97}: user{random.Next(20)} logged in from 10.0.{i % 7}.1\n");
            data.Write(line, 0, line.Length);
            if (i % 500 == 0)
            {
                byte[] noise = new byte[3000];
                random.NextBytes(noise);
                data.Write(noise, 0, noise.Length);
            }
        }
        return data.ToArray();
    }

    private static byte[] ReadAll(Stream stream)
    {
        var output = new MemoryStream();
        stream.CopyTo(output);
        return output.ToArray();
    }

    [Theory]
    [InlineData(1)]
    [InlineData(6)]
    [InlineData(9)]
    public void ZlibStreamRoundTripsAndIsReadableByOtherInflaters(int level)
    {
        byte[] data = Sample();
        var compressed = new MemoryStream();
        using (var zlib = new ZlibStream(compressed, level))
        {
            zlib.Write(data, 0, 1000);
            zlib.Flush();
            zlib.Write(data, 1000, data.Length - 1000);
        }
        byte[] packed = compressed.ToArray();
        Assert.True(packed.Length < data.Length / 2);
        Assert.Equal(0, (packed[0] * 256 + packed[1]) % 31);

        Assert.Equal(data, ReadAll(new ZlibStream(new TrickleStream(packed))));
        using (var deflate = new DeflateStream(new MemoryStream(packed, 2, packed.Length - 6), CompressionMode.Decompress))
            Assert.Equal(data, ReadAll(deflate));
        uint adler = Adler32.Update(1, data, 0, data.Length);
        Assert.Equal(adler, (uint)(packed[packed.Length - 4] << 24 | packed[packed.Length - 3] << 16 | packed[packed.Length - 2] << 8 | packed[packed.Length - 1]));
    }

    [Fact]
    public void ZlibStreamReadsFrameworkDeflateAndRejectsBadChecksum()
    {
        byte[] data = Sample();
        var raw = new MemoryStream();
        using (var deflate = new DeflateStream(raw, CompressionMode.Compress, true))
            deflate.Write(data, 0, data.Length);
        uint adler = Adler32.Update(1, data, 0, data.Length);
        byte[] packed = new byte[] { 0x78, 0x9C }.Concat(raw.ToArray())
            .Concat(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }).ToArray();

        Assert.Equal(data, ReadAll(new ZlibStream(new TrickleStream(packed))));

        packed[packed.Length - 1] ^= 1;
        Assert.Throws<InvalidDataException>(() => ReadAll(new ZlibStream(new MemoryStream(packed))));
    }
}
