/*
 * Declares creation of an ITextWriter for a file path with append and auto-flush flags.
 */
using System;

namespace Common.IO
{
   public interface ITextWriterFactory
   {
      ITextWriter Create(String filePath, Boolean append, Boolean autoFlush);
   }
}
