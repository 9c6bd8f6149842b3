/*
 * Builds the full path of an application information file by joining the application domain's base
 * directory with a file name, which defaults to ApplicationInformation.dat.
 */
using System;
using System.IO;

using Common.Framework;

using Common.Domain;

namespace Common.Domain
{
	[Serializable]
	public class ApplicationInformationFilePath : StringBase
	{
		#region Construction

		public ApplicationInformationFilePath() : this("ApplicationInformation.dat")
		{}

		public ApplicationInformationFilePath(string fileName)
		{
			itsFileName = fileName;
		}

		#endregion

		#region Properties

		public override string Value
		{ 
			get
			{
				// The joined path comes from the lambda handed to LazyFactory.Get together with
				// itsValue by reference; the constructors only store the file name.
				return LazyFactory.Get(ref itsValue, () =>
																						 {
																						 	string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
																						 	return Path.Combine(baseDirectory, itsFileName);
																						 });
			}
		}

		#endregion		

		#region Member Data

		string itsValue;
		string itsFileName;

		#endregion		
	}
}
