/*
 * Enumerates objects stored as serialized byte arrays, deserializing each one through a
 * CompressingSerializer only when MoveNext reaches it. Disposal, inherited from DisposableBase,
 * disposes the wrapped byte-array enumerator.
 */
using System.Collections.Generic;
using Common.Logging;
using Common.Serialization;

namespace Common.Framework
{
    public class CompressedSerializationEnumerator<T> : DisposableBase, IEnumerator<T>
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CompressedSerializationEnumerator<>));
        private CompressingSerializer itsSerializer = new CompressingSerializer();
        /// <summary>
        /// Source enumerator, taken from the enumerable once in the constructor and advanced only
        /// by MoveNext and Reset.
        /// </summary>
        private IEnumerator<byte[]> itsEnumerator;
        private T itsCurrent;

        public CompressedSerializationEnumerator(IEnumerable<byte[]> enumerable)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompressedSerializationEnumerator] called");
            itsEnumerator = enumerable.GetEnumerator();
            // Clears Current, so Current is default(T) before the first
            // MoveNext.
            itsCurrent = default(T);
        }

        public T Current
        {
            get { return itsCurrent; }
        }

        public bool MoveNext()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[MoveNext] called");
            // At the end of the source, Current is left holding the last item rather than cleared.
            if (!itsEnumerator.MoveNext()) return false;

            // The deserialized object is cast to T, so a payload of another type throws
            // InvalidCastException here.
            itsCurrent = (T)itsSerializer.Deserialize(itsEnumerator.Current);
            return true;
        }

        public void Reset()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Reset] called");
            itsCurrent = default(T);
            itsEnumerator.Reset();
        }

        protected override void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
            itsEnumerator.Dispose();
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }
    }
}
