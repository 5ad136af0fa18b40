/*
 * ArgumentException with a fixed message, for an id that is empty.
 */
using System;

namespace Zalvovo.Engine
{
	public class IdVazioException : ArgumentException
	{
		public IdVazioException()
			: base("O id não pode ser vazio.")
		{
		}
	}
}
