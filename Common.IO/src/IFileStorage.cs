/*
 * Declares storage of named files under the location given by Path: writing text, raw bytes or a
 * typed value, reading each back the same way, listing names, and removing one.
 */
using System;
using System.Collections.Generic;

namespace Common.IO
{
    public interface IFileStorage
    {
        String Path { get; }

        void PersistBinary(String filename, Byte[] content);

        void PersistBinary<T>(String filename, T content);

        void PersistText(String filename, String content);

        void RemoveFile(String filename);

        Byte[] RetrieveBinary(String filename);

        T RetrieveBinary<T>(String filename);

        List<String> RetrieveFiles();

        String RetrieveText(String filename);
    }
}
