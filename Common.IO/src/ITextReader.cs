/*
 * Declares a disposable text reader returning one line, all lines or the remaining text, with line
 * overloads that also take a Function<String, String>.
 */
using System;
using System.Collections.Generic;

using Common.Framework;

namespace Common.IO
{
   public interface ITextReader : IDisposable
   {
      IList<String> ReadAllLines();

      IList<String> ReadAllLines(Function<String, String> alterationFunction);

      String ReadLine();

      String ReadLine(Function<String, String> alterationFunction);

      String ReadToEnd();
   }
}
