/*
 * Declares creation of an ITextReader from a file path or an IStream.
 */
using System;

namespace Common.IO
{
   public interface ITextReaderFactory
   {
      ITextReader Create(String filePath);

      ITextReader Create(IStream stream);
   }
}
