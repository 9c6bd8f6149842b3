/*
 * Supplies a set of independent helpers that share one pattern: each class keeps a per-type
 * Common.Logging logger and traces entry into its members when trace logging is on. Data crosses
 * between classes in a few places. EventBridge runs every handler through TryCatchExecution, so
 * one failing subscriber does not stop the rest. TimeOfDayCacheStrategy reads the current moment
 * from an ITimeHelper such as TimeHelperWithDayOffset. TypeSerializationBinder sits on the
 * deserialization path and SerializationExceptionHandlingSink on the remoting reply path. Most
 * classes keep private fields behind virtual members, so subclasses change behaviour by overriding
 * rather than replacing.
 */
namespace Common.Framework {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Runtime.Remoting;
	using System.Runtime.Remoting.Channels;
	using System.Runtime.Remoting.Messaging;
	using System.Runtime.Serialization;
	using System.Threading;
	using Common.Logging;
	
	/// <summary>
	/// Every factory member returns a new BackgroundThreadImpThatCatchesExceptions, whether Create
	/// or CreateSafe is called and whichever delegate type is passed, so callers get the same
	/// wrapper type from every entry point.
	/// </summary>
	[Serializable()]
	public  class BackgroundThreadImpThatCatchesExceptionsThreadFactory : ThreadFactory {
		/// <summary>
		/// Wraps Thread.CurrentThread in a fresh wrapper on every read, so two reads give two
		/// distinct objects around the same thread.
		/// </summary>
		public override IThread CurrentThread {
			get {
				return new BackgroundThreadImpThatCatchesExceptions(Thread.CurrentThread);
			}
		}
		
		public override IThread Create (string threadName, ThreadStart methodToCall) {
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}
		
		public override IThread Create (string threadName, ParameterizedThreadStart methodToCall) {
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}
		
		public override IThread CreateSafe (string threadName, ParameterizedThreadStart methodToCall) {
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}
		
		public override IThread CreateSafe (string threadName, ThreadStart methodToCall) {
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}
	}
	
	/// <summary>
	/// A binding list that supports sorting by a property.
	/// </summary>
	public  class SortableBindingList<T> : BindingList<T>, IResetItem {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SortableBindingList<T>));
		
		/// <summary>
		/// Set only by ApplySortCore and cleared only by RemoveSortCore; BindingList reports it
		/// through its public IsSorted property.
		/// </summary>
		private bool itsIsSorted;
		/// <summary>
		/// Remembered sort key and direction. They keep their last values after RemoveSortCore,
		/// which clears only the sorted flag.
		/// </summary>
		private PropertyDescriptor itsProperty;
		private ListSortDirection itsDirection;
		
		/// <summary>
		/// These overrides feed BindingList's public IsSorted, SortDirection and SortProperty
		/// members, which bound controls read to learn the current sort.
		/// </summary>
		protected override bool IsSortedCore {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[IsSortedCore] getter called");
				return itsIsSorted;
			}
		}
		
		protected override ListSortDirection SortDirectionCore {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[SortDirectionCore] getter called");
				return itsDirection;
			}
		}
		
		protected override PropertyDescriptor SortPropertyCore {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[SortPropertyCore] getter called");
				return itsProperty;
			}
		}
		
		/// <summary>
		/// Returning true reports through IBindingList.SupportsSorting that sorting is available,
		/// so bound controls may call ApplySort, which reaches ApplySortCore.
		/// </summary>
		protected override bool SupportsSortingCore {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[SupportsSortingCore] getter called");
				return true;
			}
		}
		
		/// <summary>
		/// Sorts the underlying items in place. The property and direction are stored first, so the
		/// getters above already report the new sort while it runs. A PropertyComparer then
		/// compares items by that property, and a Reset notification finally tells bound controls
		/// that the whole list must be re-read.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction) {
			if (theLog.IsTraceEnabled) theLog.Trace("[ApplySortCore] called");
			
			itsProperty = property;
			itsDirection = direction;
			
			PropertyComparer<T> comp = new PropertyComparer<T>(property, direction);
			// List<T>.Sort is unstable, so items whose property values are equal may change their
			// relative order on each sort.
			ItemsAsList(Items).Sort(comp);
			itsIsSorted = true;
			// Sorting the inner list raises no per-item events. Without this Reset event with
			// index -1, bound grids would keep showing the old order.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		
		/// <summary>
		/// Casts the inner Items collection to List&lt;T&gt; because only List&lt;T&gt; offers an
		/// in-place Sort that takes an IComparer. The parameterless BindingList constructor backs
		/// Items with a List&lt;T&gt;, so the cast succeeds for this class. An override must return
		/// a List&lt;T&gt; that holds the same items as Items, or the sort would not reach the
		/// bound list.
		/// </summary>
		protected virtual List<T> ItemsAsList(IList<T> items) {
			if (theLog.IsTraceEnabled) theLog.Trace("[ItemsAsList] called");
			
			var list = items as List<T>;
			
			if (list == null)
				throw new InvalidOperationException("There is something wrong in the SortableBindingList instance.  The inner Items IList<T> could not be converted to a List<T> for sorting, and this should never happen.");
			
			return list;
		}
		
		/// <summary>
		/// Only clears the sorted flag. The items stay in whatever order the last sort left them.
		/// </summary>
		protected override void RemoveSortCore() {
			if (theLog.IsTraceEnabled) theLog.Trace("[RemoveSortCore] getter called");
			
			itsIsSorted = false;
		}
		
		/// <summary>
		/// Explicit IResetItem implementation forwarding to BindingList.ResetItem. That raises an
		/// ItemChanged notification for the given index, so bound controls refresh just that row.
		/// </summary>
		void IResetItem.ResetItem(int position) {
			ResetItem(position);
		}
	}
	
	/// <summary>
	/// Provides the means to configure .NET remoting for an AppDomain.
	/// This class does not have interfaces because extending classes
	/// should override the base class instead of providing their own
	/// implementation of the configuration logic.
	/// </summary>
	public  class RemotingConfigurationHelper {
		/// <summary>
		/// Executes the RemotingConfiguration.Configure method using the application's configuration file.
		/// </summary>
		public virtual void ConfigureFromConfigurationFile() {
			// Reads the configuration file of the current AppDomain, so remoting settings sit with
			// the application's other settings. The second argument is ensureSecurity, passed as
			// false. The method is virtual so a subclass can read a different file or add
			// registrations.
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
		}
	}
	
	/// <summary>
	/// This SerializationBinder can be used to facilitate the sharing of a type
	/// between two application domains when the assemblies containing the types
	/// have differing version numbers.
	/// </summary>
	[Serializable()]
	public class TypeSerializationBinder : SerializationBinder, ISerializationBinder {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TypeSerializationBinder));
		/// <summary>
		/// Maps a requested assembly-qualified name to the type to load instead. Lookups rely on
		/// how IAssemblyQualifiedTypeName implementations compare as dictionary keys.
		/// </summary>
		private Dictionary<IAssemblyQualifiedTypeName, System.Type> itsBindings = new Dictionary<IAssemblyQualifiedTypeName, System.Type>();
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public TypeSerializationBinder() {
			if (theLog.IsTraceEnabled) theLog.Trace("[TypeSerializationBinder] called");
		}
		
		/// <summary>
		/// Registers a replacement type for a name. A second call with an equal name is ignored
		/// rather than overwriting or throwing, so the earliest registration stays in force.
		/// </summary>
		public virtual void AddBinding(IAssemblyQualifiedTypeName name, Type type) {
			if (theLog.IsTraceEnabled) theLog.Trace("[AddBinding] called");
			
			//Only add if the binding hasn't already been added.
			if (!Bindings.ContainsKey(name))
				Bindings.Add(name, type);
		}
		
		/// <summary>
		/// Called by the formatter for each type named in the stream, and it tries three steps in
		/// order. First it looks for an exact match on type and assembly name, then for the same
		/// names wrapped in WeakAssemblyQualifiedTypeName. Last it calls Type.GetType on the text
		/// "typeName, assemblyName". The exact binding is tried first, so a registration for a
		/// specific name wins over a weak one for the same type.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName) {
			if (theLog.IsTraceEnabled) theLog.Trace("[BindToType] called");
			
			AssemblyQualifiedTypeName qualifiedTypeName = new AssemblyQualifiedTypeName(typeName, assemblyName);
			
			if (Bindings.ContainsKey(qualifiedTypeName))
				return Bindings[qualifiedTypeName];
			
			//Check for a weak reference binding (weak version numbers)
			qualifiedTypeName = new WeakAssemblyQualifiedTypeName(typeName, assemblyName);
			if (Bindings.ContainsKey(qualifiedTypeName))
				return Bindings[qualifiedTypeName];
			
			//Always try to return something..
			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
		}
		
		/// <summary>
		/// Virtual accessor so a subclass can supply a different or shared dictionary. AddBinding
		/// and BindToType reach the bindings only through this property, never through the field.
		/// </summary>
		protected virtual Dictionary<IAssemblyQualifiedTypeName, Type> Bindings {
			get {
				return itsBindings;
			}
		}
	}
	
	/// <summary>
	/// Provides a time offset for all consumers of the ITimeHelper interface.
	/// </summary>
	[Serializable()]
	public  class TimeHelperWithDayOffset : TimeHelper {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(Common.Framework.TimeHelper));
		
		/// <summary>
		/// Whole days added to the local clock. Zero makes Now equal DateTime.Now, a negative value
		/// moves it into the past.
		/// </summary>
		private int itsDayOffset;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dayOffset">The number of days to offset the
		/// system date time by.  Note that a negative number could
		/// be passed to give a date time in the past, while a positive
		/// number would give a date time in the future.</param>
		public TimeHelperWithDayOffset(int dayOffset) {
			if (theLog.IsTraceEnabled) theLog.Trace("[TimeHelperWithOffset] called");
			
			itsDayOffset = dayOffset;
		}
		
		/// <summary>
		/// Overrides the base class Now property to include the supplied day offset.
		/// </summary>
		public override DateTime Now {
			get {
				// Reads the local system clock and shifts only the date part. Example: with an
				// offset of -1 at 10:00 on a Friday, Now returns 10:00 on the Thursday; the time
				// of day never changes.
				return DateTime.Now.AddDays(itsDayOffset);
			}
		}
	}
	
	/// <summary>
	/// This class represents a read-only pair of objects
	/// without consideration to the order in which they are
	/// passed to the constructor.
	/// </summary>
	/// <typeparam name="T">The type of the items in the pair.</typeparam>
	[Serializable()]
	public class Pair<T> : IPair<T> {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(Pair<>));
		
		private T itsFirst;
		private T itsSecond;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="first">The first object in the pair.</param>
		/// <param name="second">The second object in the pair.</param>
		/// <exception cref="ArgumentNullException">Thrown if either item passed to the constructor is null.</exception>
		public Pair(T first, T second) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Pair] called");
			
			// ReferenceEquals against null is false for any boxed value type. Pairs of ints or
			// other structs therefore never throw here; only null references and empty Nullable
			// values are rejected.
			if (object.ReferenceEquals(first, null))
				throw new ArgumentNullException("first");
			
			if (object.ReferenceEquals(second, null))
				throw new ArgumentNullException("second");
			
			itsFirst = first;
			itsSecond = second;
		}
		
		/// <summary>
		/// Allows for the first item in the pair to be retrieved.
		/// </summary>
		public virtual T First {
			get { return itsFirst; }
			// The protected setters let subclasses such as ReadWritePair replace items after
			// construction, so a Pair is read-only only to outside callers.
			protected set { itsFirst = value; }
		}
		
		/// <summary>
		/// Allows for the second item in the pair to be retrieved.
		/// </summary>
		public virtual T Second {
			get { return itsSecond; }
			protected set { itsSecond = value; }
		}
		
		/// <summary>
		/// Compares this instance to another Pair instance.
		/// </summary>
		/// <param name="other">The pair to make a comparison against.</param>
		/// <returns>True if the pairs are equal, false otherwise.</returns>
		public bool Equals(Pair<T> other) {
			// Compares First with First and Second with Second using object.Equals, which
			// tolerates null items and uses each item's own Equals override. A null argument gives
			// false. Because the parameter type is Pair<T>, a ReadWritePair<T> with equal items
			// equals a Pair<T>.
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			
			return !object.ReferenceEquals(other, null) &&
					object.Equals(other.First, First) && object.Equals(other.Second, Second);
		}
		
		public override bool Equals (object other) {
			// The as cast yields null for any object that is not a Pair<T> of the same T, so such
			// objects compare unequal rather than throwing.
			return Equals(other as Pair<T>);
		}
		
		public override int GetHashCode () {
			// Combines the two hashes by multiplying the first by 397 and XOR-ing in the second;
			// overflow wraps in the default unchecked context. Example: with int items 1 and 2, 1
			// * 397 = 397 and 397 XOR 2 = 399. A ReadWritePair's hash changes when its items
			// change, so it must not be changed while it is a key in a hash-based collection.
			return ((object.ReferenceEquals(itsFirst, null) ? 0 : itsFirst.GetHashCode()) * 397) ^ (object.ReferenceEquals(itsSecond, null) ? 0 : itsSecond.GetHashCode());
		}
		
		public override string ToString () {
			// Null items, which the protected setters can introduce, are rendered as empty text,
			// giving output such as "First: a; Second: ".
			string first = string.Empty;
			
			if (!object.ReferenceEquals(itsFirst, null))
				first = itsFirst.ToString();
			
			string second = string.Empty;
			
			if (!object.ReferenceEquals(itsSecond, null))
				second = itsSecond.ToString();
			
			return "First: " + first + "; Second: " + second;
		}
	}
	
	/// <summary>
	/// This class represents a read-write pair of objects
	/// without consideration to the order in which they are
	/// passed to the constructor.
	/// </summary>
	/// <typeparam name="T">The type of the items in the pair.</typeparam>
	public  class ReadWritePair<T> : Pair<T>, IReadWritePair<T> {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ReadWritePair<T>));
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="first">The first object in the pair.</param>
		/// <param name="second">The second object in the pair.</param>
		/// <exception cref="ArgumentNullException">Thrown if either item passed to the constructor is null.</exception>
		public ReadWritePair(T first, T second) : base(first, second)  {
			if (theLog.IsTraceEnabled) theLog.Trace("[ReadWritePair] called");
		}
		
		/// <summary>
		/// Allows for the first item in the pair to be set.
		/// </summary>
		/// <param name="value">The value to set on the first item in the pair.</param>
		public virtual void SetFirst(T value) {
			if (theLog.IsTraceEnabled) theLog.Trace("[SetFirst] called");
			
			// Stores the value through the virtual First property, so a subclass that overrides
			// that property's setter also sees the change.
			First = value;
		}
		
		/// <summary>
		/// Allows for the second item in the pair to be set.
		/// </summary>
		/// <param name="value">The value to set on the second item in the pair.</param>
		public virtual void SetSecond(T value) {
			if (theLog.IsTraceEnabled) theLog.Trace("[SetSecond] called");
			
			Second = value;
		}
	}
	
	/// <summary>
	/// This class provides a basic framework in which framework checks
	/// can be performed without relying on helper classes.
	/// </summary>
	public abstract class FrameworkBase : IFramework {
		/// <summary>
		/// Retrieves an appropriate string to be used for display purposes,
		/// such as within a menu item or status bar.
		/// </summary>
		public abstract string FrameworkString {get;}
		
		/// <summary>
		/// Loads the class that depends on this framework
		/// version in order to stimulate a CLR exception if
		/// the framework version is too low.  This method should
		/// be resilient to any call to achieve this goal in any way
		/// that makes sense, such as serializing or deserializing the
		/// class, using reflection to read it, etc.
		/// </summary>
		protected abstract void LoadFrameworkDependentClass();
		
		/// <summary>
		/// Provides an implementation that treats a FileNotFoundException
		/// as the framework not being present.
		/// </summary>
		public virtual bool IsFrameworkPresent {
			// Calls LoadFrameworkDependentClass on every read, so the check is repeated rather
			// than cached. Only FileNotFoundException means the framework is absent; any other
			// exception from the load escapes to the caller.
			get {
				try {
					LoadFrameworkDependentClass();
				} catch (FileNotFoundException) {
					return false;
				}
				
				return true;
			}
		}
		
		/// <summary>
		/// A call to ToString is equivalent to the FrameworkString property.
		/// </summary>
		public override string ToString () {
			return FrameworkString;
		}
	}
	
	/// <summary>
	/// This class provides helper methods for parsing
	/// enumerations.  The idea is to provide a single
	/// place to safely parse enums with minimal hassle.
	/// </summary>
	[Serializable()]
	public  class EnumParser {
		/// <summary>
		/// Given a value, attempts to parse into the
		/// corresponding enum.
		/// </summary>
		/// <typeparam name="T">The type of enum.  This can not be inferred and must be provided.</typeparam>
		/// <param name="value">A value that represents an enum.</param>
		/// <returns>An enum of the specified type.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the type of enum is not found.</exception>
		/// <exception cref="System.OverflowException">Thrown if the result value is too large for the enumeration's underlying type.</exception>
		public static T Parse<T>(int value) {
			// Formats the integer as decimal text and lets Enum.Parse read it. Enum.Parse accepts
			// numeric text even when no member has that value, so Parse<DayOfWeek>(9) returns
			// (DayOfWeek)9 rather than throwing. If T is not an enum type, Enum.Parse throws
			// ArgumentException; otherwise the (T) cast unboxes the result.
			return (T) Enum.Parse(typeof(T), value.ToString());
		}
		
		/// <summary>
		/// Parses a value into the corresponding enum value.
		/// </summary>
		/// <typeparam name="T">The type of enum that the value represents.</typeparam>
		/// <param name="value">A value to parse into an enum.</param>
		/// <returns>Returns an enum of the passed type.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the type of enum is not found.</exception>
		/// <exception cref="System.ArgumentNullException">Thrown if the string value is null or empty.</exception>
		/// <exception cref="System.OverflowException">Thrown if the result value is too large for the enumeration's underlying type.</exception>
		public static T Parse<T>(string value) {
			// Matches member names case-sensitively. It also accepts numeric text and
			// comma-separated names, which combine values for flags enums.
			return (T) Enum.Parse(typeof(T), value);
		}
		
		/// <summary>
		/// Parses a value into the corresponding enum value.
		/// </summary>
		/// <typeparam name="T">The type of enum that the value represents.</typeparam>
		/// <param name="value">A value to parse into an enum.</param>
		/// <param name="ignoreCase">If true, ignores case when attempting to parse.
		/// If false, case is considered.</param>
		/// <returns>Returns an enum of the passed type.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the type of enum is not found.</exception>
		/// <exception cref="System.ArgumentNullException">Thrown if the string value is null or empty.</exception>
		/// <exception cref="System.OverflowException">Thrown if the result value is too large for the enumeration's underlying type.</exception>
		public static T Parse<T>(string value, bool ignoreCase) {
			// With ignoreCase true, "monday" matches DayOfWeek.Monday; with false it throws
			// ArgumentException.
			return (T) Enum.Parse(typeof(T), value, ignoreCase);
		}
		
		/// <summary>
		/// Attempts to parse a string into the corresponding enum value.
		/// </summary>
		/// <typeparam name="T">The type of enum that the value represents.</typeparam>
		/// <param name="value">A string representation of an enum.</param>
		/// <param name="result">An enum of the passed type that represents the string value.</param>
		/// <returns>True if the value was parsed, false otherwise.</returns>
		public static bool TryParse<T>(string value, out T result) {
			// Uses the case-sensitive Parse overload and turns any exception, including a null
			// value or a T that is not an enum, into false with result set to default(T).
			// Undefined numeric text such as "9" still returns true, because Parse accepts it.
			try {
				result = Parse<T>(value);
				return true;
			} catch (Exception) {
				result = default(T);
				return false;
			}
		}
	}
	
	/// <summary>
	/// This class provides a framework in which assertions
	/// are handled independently of the mode in which the framework
	/// is running, i.e., whether the CLR is operating in debug
	/// or release mode.  This class provides the basis of
	/// assertion operations, and concrete subclasses are expected
	/// to provide the following capabilities:
	/// 
	/// * Displaying (logging, recording, etc.) the assertion message.
	/// * Failing (throwing exception, debugging, etc.) the assertion.
	/// </summary>
	[Serializable()]
	public abstract class AssertionBase : IAssertion {
		/// <summary>
		/// Handles the caption and message of a failed assertion.
		/// </summary>
		/// <param name="assertionCaption">A simple, typically constant value.</param>
		/// <param name="assertionText">A typically dynamic value.</param>
		protected abstract void HandleAssertionMessage(string assertionCaption, string assertionText);
		
		/// <summary>
		/// Gives additional handling of failed assertions.
		/// </summary>
		protected abstract void HandleFailedAssertion();
		
		/// <summary>
		/// Provides a framework in which the actual assertion state is
		/// obtained from the provided delegate.
		/// </summary>
		/// <exception cref="ArgumentNullException">Thrown if the assertion delegate is null.</exception>
		/// <exception cref="ArgumentException">Thrown if either assertion string is null or empty.</exception>
		public virtual void IsTrue(BooleanValuedDelegate assertionDelegate, string assertionCaption, string assertionMessage) {
			// All three arguments are checked before the delegate runs, so a missing caption or
			// message throws even when the assertion would pass. On failure HandleAssertionMessage
			// runs before HandleFailedAssertion. A subclass whose failure handler throws has
			// therefore already recorded the message.
			if (object.ReferenceEquals(assertionDelegate, null))
				throw new ArgumentNullException("assertionDelegate");
			
			if (string.IsNullOrEmpty(assertionCaption))
				throw new ArgumentException("assertionCaption cannot be null or empty");
			
			if (string.IsNullOrEmpty(assertionMessage))
				throw new ArgumentException("assertionMessage cannot be null or empty");
			
			//if the assertion passes, we are done.
			if (assertionDelegate())
				return;
			
			//provide handling of failed assertion messages, including
			//the caption and message
			HandleAssertionMessage(assertionCaption, assertionMessage);
			
			//handle provisions for object state prior to a dirty exception.
			HandleFailedAssertion();
		}
	}
	
	/// <summary>
	/// Provides a serializable dictionary that is filled with the
	/// key/value pairs passed to its constructor.
	/// </summary>
	/// <typeparam name="TKey">The type of objects used as keys.</typeparam>
	/// <typeparam name="TValue">The type of objects used as values.</typeparam>
	[Serializable()]
	public  class TransientDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
		/// <summary>
		/// Constructs a dictionary, filling in the passed key/value pairs.
		/// </summary>
		/// <param name="items">A list of key/value pairs.</param>
		public TransientDictionary(params KeyValuePair<TKey, TValue>[] items) {
			// Adds the items in array order with Dictionary.Add. A duplicate key throws
			// ArgumentException and ends construction; calling with no arguments gives an empty
			// dictionary. Passing an explicit null array throws NullReferenceException at the
			// foreach.
			foreach (var item in items)
				Add(item.Key, item.Value);
		}
	}
	
	/// <summary>
	/// Provides a serializable dictionary with object values that is
	/// filled with the key/value pairs passed to its constructor.
	/// </summary>
	/// <typeparam name="TKey">The type of objects used as keys.</typeparam>
	[Serializable()]
	public  class TransientDictionary<TKey> : Dictionary<TKey, object> {
		/// <summary>
		/// Constructs a dictionary, filling in the passed key/value pairs.
		/// </summary>
		/// <param name="items">A list of key/value pairs.</param>
		public TransientDictionary(params KeyValuePair<TKey, object>[] items) {
			// Same filling rules as the two-parameter form: array order, ArgumentException on a
			// duplicate key, empty when no items are passed.
			foreach (var item in items)
				Add(item.Key, item.Value);
		}
	}
	
	/// <summary>
	/// Sits in a client remoting sink chain and forwards every call unchanged to the next sink. The
	/// one exception is a method reply carrying a SerializationException, which is replaced by a
	/// reply carrying NeedToUpdateApplicationSerializationException.
	/// </summary>
	public  class SerializationExceptionHandlingSink : BaseChannelSinkWithProperties, IClientChannelSink, IMessageSink {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SerializationExceptionHandlingSink));
		
		/// <summary>
		/// The same next-sink object is stored under both interfaces, and the side it does not
		/// implement stays null. The next sink must therefore implement every interface whose
		/// methods are called on this sink.
		/// </summary>
		private IClientChannelSink itsNextChannelSink;
		private IMessageSink itsNextMessageSink;
		
		
		public SerializationExceptionHandlingSink(object nextSink) {
			itsNextChannelSink = nextSink as IClientChannelSink;
			itsNextMessageSink = nextSink as IMessageSink;
		}
		
		public virtual IClientChannelSink NextChannelSink {
			get { return itsNextChannelSink; }
		}
		
		public virtual IMessageSink NextSink {
			get { return itsNextMessageSink; }
		}
		
		public virtual void ProcessMessage (IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream) {
			NextChannelSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
		}
		
		public virtual void AsyncProcessRequest (IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream) {
			NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
		}
		
		public virtual void AsyncProcessResponse (IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream) {
			NextChannelSink.AsyncProcessResponse(sinkStack, state, headers, stream);
		}
		
		public virtual Stream GetRequestStream (IMessage msg, ITransportHeaders headers) {
			return NextChannelSink.GetRequestStream(msg, headers);
		}
		
		public virtual IMessage SyncProcessMessage (IMessage msg) {
			// Rewrites a reply only when it is a MethodResponse carrying a SerializationException;
			// every other reply, including ones with other exceptions, is returned as received.
			// The original exception is logged first, because the replacement carries only a fixed
			// message. The ReturnMessage is built against the original call message, so the caller
			// sees the replacement exception as if the remote method had thrown it.
			IMessage response = NextSink.SyncProcessMessage(msg);
			var methodResponse = response as MethodResponse;
			
			if (!object.ReferenceEquals(methodResponse, null)) {
				if (!object.ReferenceEquals(methodResponse.Exception, null)) {
					if (methodResponse.Exception is SerializationException) {
						theLog.Error("Handled a serialization exception with the following details:", methodResponse.Exception);
						return new ReturnMessage(new NeedToUpdateApplicationSerializationException("An error occurred while sending the data associated with your action. This error likely occurred because you have not updated the application.  Your action was cancelled as a result.  Please update the application to the latest version."), msg as IMethodCallMessage);
					}
				}
			}
			
			return response;
		}
		
		public virtual IMessageCtrl  AsyncProcessMessage(IMessage msg, IMessageSink replySink) {
			// Wraps the caller's reply sink in a reply sink that inspects the asynchronous reply
			// on its way back and gives it the same rewrite as a synchronous call before passing
			// it on.
			IMessageSink wrappedReplySink = new ReplySink(replySink, msg as IMethodCallMessage);
			return NextSink.AsyncProcessMessage(msg, wrappedReplySink);
		}
		
		private class ReplySink : IMessageSink {
			private IMessageSink itsReplySink;
			private IMethodCallMessage itsCallMessage;
			
			public ReplySink(IMessageSink replySink, IMethodCallMessage callMessage) {
				itsReplySink = replySink;
				itsCallMessage = callMessage;
			}
			
			public IMessageSink NextSink {
				get { return itsReplySink; }
			}
			
			public IMessage SyncProcessMessage(IMessage msg) {
				var methodResponse = msg as MethodResponse;
				
				if (!object.ReferenceEquals(methodResponse, null) && methodResponse.Exception is SerializationException) {
					theLog.Error("Handled a serialization exception with the following details:", methodResponse.Exception);
					msg = new ReturnMessage(new NeedToUpdateApplicationSerializationException("An error occurred while sending the data associated with your action. This error likely occurred because you have not updated the application.  Your action was cancelled as a result.  Please update the application to the latest version."), itsCallMessage);
				}
				
				return itsReplySink.SyncProcessMessage(msg);
			}
			
			public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink) {
				return itsReplySink.AsyncProcessMessage(msg, replySink);
			}
		}
	}
	
	/// <summary>
	/// Provides helper methods that execute code while catching,
	/// logging and optionally compensating for any exceptions.
	/// </summary>
	[Serializable()]
	public  class TryCatchExecution {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TryCatchExecution));
		
		/// <summary>
		/// Executes a collection of methods, ensuring proper
		/// logging is achieved and ensuring that all methods
		/// are attempted regardless of any exception.
		/// </summary>
		/// <param name="exceptionsGenerated">Provides a to-able collection to gather references to exceptions generated during method invocations.</param>
		/// <param name="methods">The methods to be invoked.</param>
		public static void Execute(IList<Exception> exceptionsGenerated, params MethodInvokerDelegate[] methods) {
			// Runs the methods in array order and keeps going after a failure. Each exception is
			// logged to this class's logger and appended to exceptionsGenerated in the order it
			// occurred. A null entry in methods throws NullReferenceException inside the try and
			// is recorded like any other failure. A caught ThreadAbortException is rethrown by the
			// CLR at the end of the catch block, which ends the loop.
			if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");
			
			foreach (var method in methods) {
				try {
					method();
				} catch (Exception ex) {
					theLog.Error(ex, ex);
					exceptionsGenerated.Add(ex);
				}
			}
		}
		
		/// <summary>
		/// Executes a collection of methods, ensuring proper
		/// logging is achieved and ensuring that all methods
		/// are attempted regardless of any exception.  All
		/// exceptions are recorded into the provided collection
		/// and are also logged using the specified log.
		/// </summary>
		/// <param name="exceptionsGenerated">Provides a to-able collection to gather references to exceptions generated during method invocations.</param>
		/// <param name="log">The log that will be used to write the exception information to.</param>
		/// <param name="methods">The methods to be invoked.</param>
		public static void Execute(IList<Exception> exceptionsGenerated, ILog log, params MethodInvokerDelegate[] methods) {
			// Same loop and collection rules as the overload above, but errors are written to the
			// caller's log instead of this class's logger.
			if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");
			
			foreach (var method in methods) {
				try {
					method();
				} catch (Exception ex) {
					log.Error(ex, ex);
					exceptionsGenerated.Add(ex);
				}
			}
		}
		
		/// <summary>
		/// Executes a collection of methods, ensuring proper
		/// logging is achieved and ensuring that all methods
		/// are attempted regardless of any exception.  All
		/// exceptions are recorded using the specified log.
		/// </summary>
		/// <param name="logToLogErrorsWith">The log in which to log any errors generated during execution of the methods provided.</param>
		/// <param name="methods">Any methods to execute.</param>
		public static void Execute(ILog logToLogErrorsWith, params MethodInvokerDelegate[] methods) {
			// Same loop without collecting exceptions. Failures are only logged to
			// logToLogErrorsWith, so the caller cannot tell afterwards whether any method failed.
			if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");
			
			foreach (var method in methods) {
				try {
					method();
				} catch (Exception ex) {
					logToLogErrorsWith.Error(ex, ex);
				}
			}
		}
		
		/// <summary>
		/// Executes a method with the given set of arguments,
		/// logging against the given log.
		/// </summary>
		/// <param name="source">An identifier that gives the source (class name + method name) where this call is being made.</param>
		/// <param name="method">The method to be executed.  This method should not require a return parameter.</param>
		/// <param name="log">The log to which exceptions should be logged.</param>
		/// <param name="arguments">The arguments to be passed to the specified method.</param>
		public static void Execute(string source, ILog log, Delegate method, params object[] arguments) {
			// DynamicInvoke binds the arguments at run time, so a wrong argument count or types
			// fails only when called, and that failure is caught and logged. An exception thrown
			// by the method itself arrives wrapped in TargetInvocationException, so the logged
			// exception's InnerException holds the real error.
			try {
				if (theLog.IsTraceEnabled)
					theLog.TraceFormat("[{0}] called", source);
				
				method.DynamicInvoke(arguments);
			} catch (Exception ex) {
				log.Error(string.Format("[{0}]", source), ex);
			}
		}
		
		/// <summary>
		/// Executes an action, ensuring that any exceptions are logged and handled appropriately.
		/// </summary>
		/// <typeparam name="T">The type of the parameter that is associated with the action.</typeparam>
		/// <param name="source">An identifier that gives the source (class name + method name) where this call is being made.</param>
		/// <param name="log">The log to write exceptions to.</param>
		/// <param name="action">The action to execute.</param>
		/// <param name="argument">The argument to pass to the action.</param>
		/// <param name="errorMessage">A message to log, in addition to the exception information.</param>
		/// <param name="compensation">An optional action to execute if an exception occurs.  </param>
		public static void Execute<T>(string source, ILog log, Action<T> action, T argument, string errorMessage = null, Action<Exception> compensation = null) {
			// A null action is skipped entirely, with no trace and no log entry. Otherwise the
			// argument is captured in a closure and the parameterless Action overload does the
			// work.
			if (!object.ReferenceEquals(action, null))
				Execute(source, log, () => action(argument), errorMessage, compensation);
		}
		
		/// <summary>
		/// Executes an action, ensuring that any exceptions are logged and handled appropriately.
		/// </summary>
		/// <typeparam name="T">The type of the first parameter that is associated with the action.</typeparam>
		/// <typeparam name="U">The type of the second parameter that is associated with the action.</typeparam>
		/// <param name="source">An identifier that gives the source (class name + method name) where this call is being made.</param>
		/// <param name="log">The log to write exceptions to.</param>
		/// <param name="action">The action to execute.</param>
		/// <param name="argument1">The first argument to pass to the action.  </param>
		/// <param name="argument2">The second argument to pass to the action.</param>
		/// <param name="errorMessage">A message to log, in addition to the exception information.</param>
		/// <param name="compensation">An optional action to execute if an exception occurs.  </param>
		public static void Execute<T, U>(string source, ILog log, Action<T, U> action, T argument1, U argument2, string errorMessage = null, Action<Exception> compensation = null) {
			// Same as the one-argument form: a null action does nothing, and both arguments are
			// captured for the parameterless overload.
			if (!object.ReferenceEquals(action, null))
				Execute(source, log, () => action(argument1, argument2), errorMessage, compensation);
		}
		
		/// <summary>
		/// Executes an action, ensuring that any exceptions are logged and handled appropriately.
		/// </summary>
		/// <param name="source">An identifier that gives the source (class name + method name) where this call is being made.</param>
		/// <param name="log">The log to write exceptions to.</param>
		/// <param name="action">The action to execute.</param>
		/// <param name="errorMessage">A message to log, in addition to the exception information.</param>
		/// <param name="compensation">An optional action to execute if an exception occurs.  </param>
		public static void Execute(string source, ILog log, Action action, string errorMessage = null, Action<Exception> compensation = null) {
			// The trace entry is written even when action is null; in that case nothing runs and
			// nothing is logged as an error.
			try {
				if (theLog.IsTraceEnabled)
					theLog.TraceFormat("[{0}] called", source);
				
				if (!object.ReferenceEquals(action, null))
					action();
			} catch (Exception ex) {
				// A null errorMessage formats as empty text, so the entry reads like "[Form.Load]
				// " followed by the exception details.
				log.ErrorFormat(ex, "[{0}] {1}", source, errorMessage);
				
				//avoid propagation of compensation errors
				if (!object.ReferenceEquals(compensation, null)) {
					// The compensation receives the original exception. If it throws in turn, that
					// failure is logged to this class's logger rather than to log and is
					// swallowed.
					try {
						compensation(ex);
					} catch (Exception exc) {
						theLog.Error("[Execute] compensation error", exc);
					}
				}
			}
		}
		
		/// <summary>
		/// Executes a method with the provided arguments, also requiring an error log
		/// to which errors should be logged to when an exception is encountered.
		/// </summary>
		/// <typeparam name="T">The type of the method result expected.</typeparam>
		/// <typeparam name="U">The type of the argument passed to the method.</typeparam>
		/// <param name="logToLogErrorsWith">The log in which to log errors encountered when executing the method.</param>
		/// <param name="method">The method to execute.</param>
		/// <param name="argument">The argument to pass to the method when executed.</param>
		/// <returns>If an exception is never encountered, then the expected return type is returned.  If an exception is encountered, the default (e.g., zero) is returned.</returns>
		public static T Execute<U, T>(ILog logToLogErrorsWith, Function<U, T> method, U argument) {
			// Any exception from method yields default(T), such as 0, null or false, which looks
			// the same as a genuine result of that value. The compensation overloads let a caller
			// tell the two apart.
			try {
				return method(argument);
			} catch (Exception ex) {
				logToLogErrorsWith.Error(ex, ex);
			}
			
			return default(T);
		}
		
		/// <summary>
		/// Executes a method, also requiring an error log
		/// to which errors should be logged to when an exception is encountered.
		/// </summary>
		/// <typeparam name="T">The type of the method result expected.</typeparam>
		/// <param name="logToLogErrorsWith">The log in which to log errors encountered when executing the method.</param>
		/// <param name="method">The method to execute.</param>
		/// <returns>If an exception is never encountered, then the expected return type is returned.  If an exception is encountered, the default (e.g., zero) is returned.</returns>
		public static T Execute<T>(ILog logToLogErrorsWith, Function<T> method) {
			// Same rule as the one-argument form: after a logged failure the caller receives
			// default(T).
			try {
				return method();
			} catch (Exception ex) {
				logToLogErrorsWith.Error(ex, ex);
			}
			
			return default(T);
		}
		
		/// <summary>
		/// Executes an unparameterized function, with no logging or diagnostics.
		/// 
		/// If an exception occurs during execution, the result of the
		/// compensation function is returned.
		/// </summary>
		/// <param name="function">The function to execute.</param>
		/// <param name="compensation">The function to execute should an exception occur.</param>
		/// <returns>The result of the function, or of the compensation function if an exception occurs.</returns>
		/// <typeparam name="T">The return type of the function.</typeparam>
		public static T Execute<T>(Function<T> function, Function<T> compensation) {
			// Nothing guards the compensation. If it throws, or is null, that exception propagates
			// to the caller.
			try {
				return function();
			} catch (Exception) {
				return compensation();
			}
		}
		
		/// <summary>
		/// Provides execution of a function with the given set of arguments and information
		/// about logging and diagnostics.
		/// </summary>
		/// <typeparam name="T">The return type that is expected from the function.</typeparam>
		/// <param name="source">An identifier that gives the source (class name + method name) where this call is being made.</param>
		/// <param name="log">The logging framework to log information about any exceptions.</param>
		/// <param name="function">The function to be executed.</param>
		/// <param name="errorMessage">Additional information to be logged.</param>
		/// <param name="compensation">An optional function to execute if an exception is encountered.</param>
		/// <returns>The return type expected from the function, or the optional compensation return type, or the default value for the type if no compensation is given.</returns>
		public static T Execute<T>(string source, ILog log, Function<T> function, string errorMessage = null, Function<Exception, T> compensation = null) {
			// Returns the function's value on success. On failure it logs to log with source and
			// errorMessage. It then returns compensation(ex) when a compensation is given, or
			// default(T) when it is not. A throwing compensation is logged to this class's logger
			// and also yields default(T). Example: with compensation ex => -1, a failing int
			// lookup returns -1; without a compensation it returns 0.
			try {
				if (theLog.IsTraceEnabled)
					theLog.TraceFormat("[{0}] called", source);
				
				return function();
			} catch (Exception ex) {
				log.ErrorFormat(ex, "[{0}] {1}", source, errorMessage);
				
				//provide for cleanup
				if (object.ReferenceEquals(compensation, null))
					return default(T);
				
				//avoid propagation
				try {
					return compensation(ex);
				} catch (Exception exc) {
					theLog.Error("[Execute] compensation error", exc);
					return default(T);
				}
			}
		}
		
		/// <summary>
		/// Executes an unparameterized function, with no logging or diagnostics.
		/// 
		/// Example usage is searching for an XML element where a default return
		/// value is wanted if an exception occurs, i.e., value not found.
		/// </summary>
		/// <param name="function">The function to execute.</param>
		/// <param name="compensation">The function to execute should an exception occur.</param>
		/// <returns>The result of the function, or of the compensation function if an exception occurs.</returns>
		/// <typeparam name="T">The value to be returned.</typeparam>
		public static T Execute<T>(Function<T> function, Function<Exception, T> compensation) {
			// The compensation receives the exception, so it can choose a fallback by exception
			// type. As in the overload without logging above, a failing or null compensation
			// propagates to the caller.
			try {
				return function();
			} catch (Exception ex) {
				return compensation(ex);
			}
		}
		
		/// <summary>
		/// Executes a collection of methods, ensuring proper
		/// logging is achieved and ensuring that all methods
		/// are attempted regardless of any exception.  If any
		/// of the methods invoked throw a ThreadAbortException,
		/// the thread abort is reset.
		/// </summary>
		/// <param name="log">The log that will be used to write the exception information to.</param>
		/// <param name="methods">The methods to be invoked.</param>
		public static void ExecuteAndHandleThreadAbortException(ILog log, params MethodInvokerDelegate[] methods) {
			// Catch order matters here. ThreadAbortException is caught first so Thread.ResetAbort
			// can cancel the pending abort; otherwise the CLR rethrows the abort at the end of the
			// catch block and the remaining methods would not run. After the reset the thread
			// carries on normally, and the abort is still logged to log as an error.
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteAndHandleThreadAbortException] called");
			
			foreach (var method in methods) {
				try {
					method();
				} catch (ThreadAbortException threadAbortException) {
					if (theLog.IsInfoEnabled) theLog.InfoFormat("[ExecuteAndHandleThreadAbortException] resetting thread-abort from: {0}", threadAbortException);
					Thread.ResetAbort();
					log.Error("[ExecuteAndHandleThreadAbortException]", threadAbortException);
				} catch (Exception ex) {
					log.Error("[ExecuteAndHandleThreadAbortException]", ex);
				}
			}
		}
		
		/// <summary>
		/// Executes a collection of methods, ignoring all exceptions encountered,
		/// as well as not logging the presence of the exceptions.
		/// </summary>
		/// <param name="methods">The collection of methods to execute, ignoring exceptions.</param>
		public static void ExecuteWithNoLogging(params MethodInvokerDelegate[] methods) {
			// Every exception is swallowed without an error entry. A ThreadAbortException is reset
			// as in the method above so the remaining methods still run, and only that case leaves
			// an info entry in this class's logger.
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteWithNoLogging] called");
			
			foreach (var method in methods) {
				try {
					method();
				} catch (ThreadAbortException threadAbortException) {
					if (theLog.IsInfoEnabled) theLog.InfoFormat("[ExecuteWithNoLogging] resetting thread-abort from: {0}", threadAbortException);
					Thread.ResetAbort();
				} catch (Exception) {}
			}
		}
	}
	
	/// <summary>
	/// This class supplies a cache strategy in which the state is refreshed at
	/// a specified time of day, once per day.
	/// </summary>
	/// <typeparam name="TState">The type of object that is being cached.  It is used for refresh and shouldRefresh method parameters.</typeparam>
	[Serializable()]
	public  class TimeOfDayCacheStrategy<TState> : ICacheStrategy<TState> {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeOfDayCacheStrategy<>));
		
		private ITimeHelper itsTimeHelper;
		private TimeOfDay itsTimeOfDayToRefresh;
		/// <summary>
		/// Written only by Refresh; ShouldRefresh never updates it. Callers must call Refresh after
		/// reloading, or ShouldRefresh keeps returning true.
		/// </summary>
		private DateTime itsLastRefreshTime = MinimumDateTime.Value;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="timeOfDayToRefresh">The time of day when the cache should be refreshed.</param>
		/// <param name="timeHelper">The time helper to use when determining should refresh.</param>
		public TimeOfDayCacheStrategy(TimeOfDay timeOfDayToRefresh, ITimeHelper timeHelper) {
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[TimeOfDayCacheStrategy] passed timeOfDayToRefresh: {0}", timeOfDayToRefresh);
			// The time helper is required. Routing every clock read through it lets a
			// TimeHelperWithDayOffset or another ITimeHelper shift what the strategy treats as
			// now.
			if (object.ReferenceEquals(timeHelper, null)) throw new ArgumentNullException("timeHelper");
			
			itsTimeHelper = timeHelper;
			itsTimeOfDayToRefresh = timeOfDayToRefresh;
		}
		
		public virtual void Refresh(TState state) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Refresh] called");
			// Records the current time as the last refresh. The state argument is used neither
			// here nor in ShouldRefresh, so the decision depends only on clock times.
			itsLastRefreshTime = itsTimeHelper.Now;
		}
		
		public virtual bool ShouldRefresh(TState state) {
			if (theLog.IsTraceEnabled) theLog.Trace("[ShouldRefresh] called");
			// Builds today's refresh moment from now's date and the configured hour, minute and
			// second, then refreshes if either rule holds. Example with refresh time 06:00 and
			// last refresh Monday 23:00: at Tuesday 05:00 neither rule holds. At Tuesday 07:00 the
			// daily rule holds, since 07:00 is past 06:00 and Monday 23:00 is before Tuesday
			// 06:00. After Refresh at 07:00, a check at 08:00 is false again.
			var now = itsTimeHelper.Now;
			
			var todayTimeToRefresh = new DateTime(now.Year, now.Month, now.Day,
			                                      itsTimeOfDayToRefresh.Hour,
			                                      itsTimeOfDayToRefresh.Minute,
			                                      itsTimeOfDayToRefresh.Second
			                                     );
			
			if (ShouldRefreshBecauseNowWeAreAtLeastTwoDaysLaterThanLastRefreshTime(now) || ShouldRefreshBecauseTheRefreshTimeForTodayHasPassedButWeHaveNotRefreshedYet(now, todayTimeToRefresh))
				return true;
			
			return false;
		}
		
		protected virtual bool ShouldRefreshBecauseTheRefreshTimeForTodayHasPassedButWeHaveNotRefreshedYet (DateTime now, DateTime todayTimeToRefresh) {
			// Handles the usual daily case: today's refresh moment has arrived and the last
			// refresh happened before it. Both conditions are needed, or every check after the
			// refresh time would trigger another refresh the same day.
			return now >= todayTimeToRefresh && itsLastRefreshTime < todayTimeToRefresh;
		}
		
		protected virtual bool ShouldRefreshBecauseNowWeAreAtLeastTwoDaysLaterThanLastRefreshTime (DateTime now) {
			// Compares calendar dates only and covers a skipped day. Example: refresh time 06:00,
			// last refresh Monday 07:00, now Wednesday 05:00. The daily rule fails because
			// Wednesday 06:00 has not arrived, but Wednesday is at least Monday plus two days, so
			// a refresh is due. On Tuesday 05:00 the result is false, because Monday's refresh is
			// still the current one.
			return now.Date >= itsLastRefreshTime.Date.AddDays(2);
		}
	}
	
	/// <summary>
	/// Represents the margins of a printed page, in hundredths of an inch.
	/// </summary>
	[Serializable()]
	public  class PrintMargins : IPrintMargins {
		private int itsLeft;
		private int itsRight;
		private int itsTop;
		private int itsBottom;
		
		/// <summary>
		/// Constructor.
		/// All margins will be supplied in hundredths of inches.
		/// </summary>
		/// <param name="left">The number of hundredths of an inch to print empty content in from the left edge of a page.</param>
		/// <param name="right">The number of hundredths of an inch to print empty content in from the right edge of a page.</param>
		/// <param name="top">The number of hundredths of an inch to print empty content in from the top edge of a page.</param>
		/// <param name="bottom">The number of hundredths of an inch to print empty content in from the bottom edge of a page.</param>
		public PrintMargins(int left, int right, int top, int bottom) {
			// Values are stored as given with no range check, so zero or negative margins pass
			// through unchanged. 100 means one inch and 50 half an inch.
			itsLeft = left;
			itsRight = right;
			itsTop = top;
			itsBottom = bottom;
		}
		
		/// <summary>
		/// Left margin in hundredths of an inch.
		/// </summary>
		public int Left {
			get { return itsLeft; }
		}
		
		/// <summary>
		/// Right margin in hundredths of an inch.
		/// </summary>
		public int Right {
			get { return itsRight; }
		}
		
		/// <summary>
		/// Top margin in hundredths of an inch.
		/// </summary>
		public int Top {
			get { return itsTop; }
		}
		
		/// <summary>
		/// Bottom margin in hundredths of an inch.
		/// </summary>
		public int Bottom {
			get { return itsBottom; }
		}
	}
	
	/// <summary>
	/// This class allows handlers to be subscribed and each of them
	/// to receive any argument that is published.  Exceptions thrown
	/// by a handler are logged and do not stop the other handlers.
	/// </summary>
	/// <typeparam name="T">The type of argument that any registered subscriber will receive.</typeparam>
	public  class EventBridge<T> {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(EventBridge<>));
		/// <summary>
		/// Handlers kept in subscription order. Only Subscribe adds to the list and nothing in the
		/// class removes from it, so subscribers stay referenced as long as the bridge does.
		/// </summary>
		private List<Action<T>> itsSubscribers = new List<Action<T>>();
		
		public virtual void Publish(T argument) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Publish] called");
			// Calls each handler in subscription order with the same argument. Each call is
			// wrapped by TryCatchExecution.Execute with this class's logger, so an exception from
			// one handler is logged and the next handler still runs. Publish itself reports no
			// failures to its caller.
			itsSubscribers.ForEach(
				handler => TryCatchExecution.Execute(theLog,
				                                     () => handler(argument)
				                                    )
			                      );
		}
		
		public virtual void Subscribe(Action<T> subscriber) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Subscribe] called");
			CollectionHelper.AddNonNullItem(itsSubscribers, subscriber);
		}
	}
	
	/// <summary>
	/// This class provides a ListManager that allows for
	/// strings to be kept within the list that are not empty,
	/// whitespace or null.
	/// </summary>
	public  class DistinctNotNullOrWhitespaceStringListManager : DistinctListManager<string> {
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DistinctNotNullOrWhitespaceStringListManager));
		
		/// <summary>
		/// Determines if the string should be added to the underlying list.
		/// The criteria required to add includes:
		/// 
		/// 1) The item is not null, empty or whitespace.
		/// 2) The item is not within the collection of known items (to be distinct).
		/// </summary>
		protected override bool ShouldAdd(string item) {
			if (theLog.IsTraceEnabled) theLog.Trace("[ShouldAdd] called");
			// base.ShouldAdd runs first and sees every string, including null. The whitespace
			// check runs only if the base accepts. Example: "" and "  " are rejected, while "abc"
			// is added if the base agrees.
			return base.ShouldAdd(item) && !string.IsNullOrWhiteSpace(item);
		}
	}
}
