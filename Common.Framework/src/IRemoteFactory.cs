/*
 * Returns an object typed as reference type T, built from a given Type and a URL.
 */
using System;
using System.ServiceModel;

namespace Common.Framework
{
  public interface IRemoteFactory
  {
    T CreateInstance<T>(Type typeToCreate, string url) where T : class;
  }
}
