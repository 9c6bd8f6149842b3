using System;

namespace Common.Framework
{
	/// <summary>
	/// Settings describing where stored objects are kept.
	/// </summary>
	public interface IStorageSettings
	{
		/// <summary>
		/// Directory path where objects should be stored.
		/// </summary>
		String StorageLocation { get; }

		/// <summary>
		/// File extension for stored files.
		/// </summary>
		String FileExtension { get; }
	}
}
