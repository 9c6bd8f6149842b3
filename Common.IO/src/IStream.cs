/*
 * Declares a disposable stream wrapper exposing the underlying Stream and its position, with
 * flush, buffer-based reads and writes, and a read returning bytes as a list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Common.IO
{
    public interface IStream : IDisposable
    {
        Int64 Position { get; set; }

        Stream Source { get; }

        void Flush();

        Int32 Read(Byte[] buffer, Int32 offset, Int32 count);

        List<Byte> Read();

        void Write(Byte[] buffer, Int32 offset, Int32 count);
    }
}
