/*
 * Declares a disposable wrapper over System.IO.IsolatedStorage exposing the store's identities,
 * scope and size figures, directory and file management, closing and removal of the store; files
 * open as IStream, optionally with a FileMode.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;

using Common.Logging;
using Common.IO;

namespace Common.IO
{
  public interface IIsolatedStorage : IDisposable
  {
    Object ApplicationIdentity { get; }

    Object AssemblyIdentity { get; }

    UInt64 CurrentSize { get; }

    Object DomainIdentity { get; }

    UInt64 MaximumSize { get; }

    IsolatedStorageScope Scope { get; }

    void Close();

    void CreateDirectory(String directory);

    void DeleteDirectory(String directory);

    void DeleteFile(String @file);

    String[] GetDirectoryNames(String searchPattern);

    String[] GetFileNames(String searchPattern);

    IStream OpenFile(String fileName);

    IStream OpenFile(String fileName, FileMode fileMode);

    void Remove();
  }
}
