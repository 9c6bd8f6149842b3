/*
 * Declares directory operations by path: create, delete and existence checks, plus listing
 * subdirectories or files, directly or recursively, optionally filtered by a search pattern, each
 * listing returned as a PathCollection.
 */
using System;

namespace Common.IO
{
    public interface IDirectory
    {
        void Create(String directoryPath);

        void Delete(String directoryPath);

        Boolean Exists(String directoryPath);

        PathCollection GetDirectories(String directoryPath);

        PathCollection GetDirectoriesRecursively(String directoryPath);

        PathCollection GetFiles(String directoryPath);

        PathCollection GetFiles(String directoryPath, String searchPattern);

        PathCollection GetFilesRecursively(String directoryPath);

        PathCollection GetFilesRecursively(String directoryPath, String searchPattern);
    }
}
