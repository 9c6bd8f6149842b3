/*
 * Creates IFloat values, returning NotANumberFloat for float.MaxValue and float.MinValue and
 * NormalFloat for everything else, including NaN and infinity.
 */
namespace Common.Domain
{
	#region Snippet

	public class FloatFactory
	{
		#region Public

		#region Constructors
		#endregion

		#region Properties
		#endregion
		
		#region Methods
		public virtual IFloat Create(float value)
		{
            if (value == float.MaxValue || value == float.MinValue)
				return new NotANumberFloat();
            
			return new NormalFloat(value);
		}
		#endregion

		#endregion
	}

	#endregion
}
