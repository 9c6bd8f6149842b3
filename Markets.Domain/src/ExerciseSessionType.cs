/*
 * Exercise trade session type, which passes the value "Exercise" and the code "X" to
 * SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class ExerciseSessionType : SessionTypeBase
	{
		public ExerciseSessionType()
			: base(new NormalString("Exercise"), new NormalString("X"))
		{
		}
	}
}
