namespace Tests.Framework
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using Common.Serialization;
  using Xunit;

  /// <summary>
  /// Common.Serialization, which CompressedFileRepository uses: one binary format and one compression for every user.
  /// </summary>
  public class SerializationTests
  {
    /// <summary>
    /// What 008's RemoteAppender sends (Compression over SerializationHelper.Serialize) is what
    /// CompressingSerializer writes and reads back; 005's stream calls round-trip the same format.
    /// </summary>
    [Fact]
    public void SerializersAndCompressionShareOneFormat()
    {
      List<string> batch = new List<string> { "warn", "error" };

      byte[] sent = new Compression().Compress(new SerializationHelper().Serialize(batch));
      Assert.Equal(batch, (List<string>)new CompressingSerializer().Deserialize(sent));

      SerializationHelper compressing = new CompressingSerializer();
      Assert.Equal(batch, (List<string>)new CompressingSerializer().Deserialize(compressing.Serialize(batch)));

      ISerializationHelper helper = new SerializationHelper();
      MemoryStream stream = new MemoryStream();
      helper.Serialize(batch, stream);
      stream.Position = 0;
      Assert.Equal(batch, helper.Deserialize<List<string>>(stream));
    }
  }
}
