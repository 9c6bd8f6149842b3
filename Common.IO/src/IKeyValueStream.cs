/*
 * Declares a disposable store of objects read, written and deleted by string key.
 */
using System;

namespace Common.IO
{
   public interface IKeyValueStream : IDisposable
   {
      Object GetValue(String key);

      void SetValue(String key, Object value);

      void DeleteValue(String key);
   }
}
