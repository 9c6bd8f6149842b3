using System.Threading;

namespace Common.Framework
{
    /// <summary>
    /// Thread implementation whose underlying thread runs as a background thread.
    /// </summary>
    public class BackgroundThreadImp : ThreadImp
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundThreadImp"/> class.
        /// </summary>
        /// <param name="name">The name of the thread to create.</param>
        /// <param name="threadStart">The delegate that represents
        /// the methods to be invoked when this thread begins executing.</param>
        public BackgroundThreadImp(string name, ThreadStart threadStart)
            : base(name, threadStart)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundThreadImp"/> class.
        /// </summary>
        /// <param name="name">The name of the thread to create.</param>
        /// <param name="threadStart">The delegate that represents the methods to be
        /// invoked when this thread begins executing.</param>
        public BackgroundThreadImp(string name, ParameterizedThreadStart threadStart)
            : base(name, threadStart)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BackgroundThreadImp"/> class.
        /// </summary>
        /// <param name="thread">The thread to wrap.</param>
        public BackgroundThreadImp(Thread thread)
            : base(thread)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Thread"/> representation.
        /// </summary>
        /// <param name="name">The name of the thread to create.</param>
        /// <param name="threadStart">The delegate that represents
        /// the methods to be invoked when this thread begins executing.</param>
        protected override void Initialize(string name, ThreadStart threadStart)
        {
            // The base class must create the thread first, because this.Thread is read right
            // after; reversing the two steps would set the flag on a thread that does not exist
            // yet.
            base.Initialize(name, threadStart);
            // A background thread does not keep the process alive, so the process can exit while
            // this thread is still running.
            this.Thread.IsBackground = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Thread"/> representation.
        /// </summary>
        /// <param name="name">The name of the thread to create.</param>
        /// <param name="threadStart">The delegate that represents the methods to be
        /// invoked when this thread begins executing.</param>
        protected override void Initialize(string name, ParameterizedThreadStart threadStart)
        {
            // Same order as the ThreadStart overload: the thread is created by the base class,
            // then marked as background before anything can start it.
            base.Initialize(name, threadStart);
            this.Thread.IsBackground = true;
        }
    }
}
