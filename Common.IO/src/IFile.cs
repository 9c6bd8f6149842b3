/*
 * Declares per-path file queries: existence and last write time.
 */
using System;

namespace Common.IO
{
    public interface IFile
    {
        Boolean Exists(String filePath);

        DateTime GetLastWriteTime(String filePath);
    }
}
