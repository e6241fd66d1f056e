using System.Text;
using VaultInterop;

namespace IoCore.Tests;

// The helpers the vault library rests on: their rules and error paths.
public class HelperTests
{
    [Fact]
    public void ByteBuilderLaysOutTextAndNumbers()
    {
        var builder = new ByteBuilder().AppendString("ab").AppendInt32(258).AppendInt64(1);

        Assert.Equal(new byte[] { 97, 98, 0, 0, 1, 2, 0, 0, 0, 0, 0, 0, 0, 1 }, builder.ToArray());
        Assert.Equal(258, builder.ReadInt32BigEndian(2));
        Assert.Equal("ab", builder.SliceText(0, 2));
        Assert.Equal("xyb", new ByteBuilder("aab").ReplaceAll(new byte[] { 97, 97 }, new byte[] { 120, 121 }).ToText());
    }

    [Fact]
    public void Crc32MatchesTheStandardCheckValue()
    {
        var crc = new Crc32();
        crc.Update(Encoding.ASCII.GetBytes("123456789"));

        Assert.Equal(0xCBF43926L, crc.GetSize());
        Assert.Equal(new byte[] { 0xCB, 0xF4, 0x39, 0x26 }, crc.ReadBytes());
    }

    [Fact]
    public void StringCodecUsesTheNamedCharset()
    {
        Assert.Equal(new byte[] { 0xC3, 0xA9 }, StringCodec.EncodeText("é", "utf-8"));
        Assert.Equal("Ã©", StringCodec.DecodeText(new byte[] { 0xC3, 0xA9 }, "iso-8859-1"));
        Assert.Equal("é", StringCodec.DecodeText(new byte[] { 0xC3, 0xA9 }, ""));
        Assert.Throws<ArgumentException>(() => StringCodec.EncodeText("a", "no-such-charset"));
    }

    [Fact]
    public void CustomDateFormatReadsDigitPerLetter()
    {
        var format = new CustomDateFormat("yyyy-MM-dd HH:mm:ss.SSS");

        Assert.Equal(new DateTime(2024, 1, 5, 13, 4, 59, 7), format.Parse("2024-01-05 13:04:59.007"));
        Assert.Equal("2024-01-05 13:04:59.007", format.Format(new DateTime(2024, 1, 5, 13, 4, 59, 7)));
        Assert.ThrowsAny<Exception>(() => format.Parse("2024-01-05"));
        Assert.Throws<FormatException>(() => new CustomDateFormat("yyyy").Parse("20x4"));
    }

    [Fact]
    public void StringTokenizerSplitsOnEachDelimiter()
    {
        var tokens = new StringTokenizer("a,b;;c", ",;");
        Assert.Equal(3, tokens.CountTokens());
        Assert.Equal(new[] { "a", "b", "c" }, new[] { tokens.NextToken(), tokens.NextToken(), tokens.NextToken() });
        Assert.False(tokens.HasMoreTokens());
        Assert.ThrowsAny<Exception>(() => tokens.NextToken());

        var withDelimiters = new StringTokenizer("a,b", ",", true);
        Assert.Equal(new[] { "a", ",", "b" }, new[] { withDelimiters.NextToken(), withDelimiters.NextToken(), withDelimiters.NextToken() });
    }

    [Fact]
    public void ConfigEntryParsesKeyIndexAndValue()
    {
        var entry = new ConfigEntry("Name[2] = \"a\\nb\"", true);
        Assert.Equal("Name", entry.GetKey());
        Assert.Equal(2, entry.GetIndexValue());
        Assert.Equal("a\nb", entry.GetValue());
        Assert.True(entry.KeyEquals("NAME"));

        Assert.True(new ConfigEntry("UseAccessTime").HasNoValue());
        Assert.Equal(31, new ConfigEntry("Mask=0x1F").GetIntValue());
        Assert.True(new ConfigEntry("On= Yes ").GetBoolValue());
        var error = Assert.Throws<VaultException>(() => new ConfigEntry("On=maybe").GetBoolValue());
        Assert.Equal(202, error.GetCode());
    }

    [Fact]
    public void RotatingFilesSplitAndJoinVolumes()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var pattern = Path.Combine(dir, "part??.bin");
        var data = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();

        var writer = new RotatingFileWriter(pattern, 4, false);
        writer.WriteBytes(data);
        writer.CloseStream();

        Assert.Equal(new long[] { 4, 4, 2 }, new[] { "00", "01", "02" }.Select(n => new FileInfo(Path.Combine(dir, $"part{n}.bin")).Length));
        var reader = new RotatingFileReader(pattern);
        var read = new List<byte>();
        for (int b; (b = reader.ReadByte()) != -1;) read.Add((byte)b);
        Assert.Equal(data, read);

        var exists = Assert.Throws<VaultException>(() => new RotatingFileWriter(pattern, 4, false));
        Assert.Equal(8, exists.GetCode());
        var missing = Assert.Throws<VaultException>(() => new RotatingFileReader(Path.Combine(dir, "none.bin")));
        Assert.Equal(4, missing.GetCode());
    }

    [Fact]
    public void RotatingFileReaderRefusesASeriesWithoutItsFirstVolume()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;

        var missing = Assert.Throws<VaultException>(() => new RotatingFileReader(Path.Combine(dir, "part??.bin")));
        Assert.Equal(4, missing.GetCode());
    }

    [Fact]
    public void RotatingFileWriterKeepsAPlainNameWhole()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "whole.bin");
        var data = Enumerable.Range(1, 10).Select(i => (byte)i).ToArray();

        var writer = new RotatingFileWriter(path, 4, true);
        writer.WriteBytes(data);
        writer.CloseStream();

        Assert.Equal(data, File.ReadAllBytes(path));
    }
}
