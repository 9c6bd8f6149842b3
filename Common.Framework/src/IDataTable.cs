/*
 * Wrapper that exposes an underlying System.Data DataTable.
 */
using System.Data;

namespace Common.Framework
{
	public interface IDataTable
	{
		DataTable DataTable { get; }
	}
}
