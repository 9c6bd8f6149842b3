/*
 * Declares a disposable watcher with a Changed event of type FileSystemEventHandler and a
 * StartWatching method.
 */
using System;
using System.IO;

namespace Common.IO
{
   public interface IWatcher : IDisposable
   {
      event FileSystemEventHandler Changed;

      void StartWatching();
   }
}
