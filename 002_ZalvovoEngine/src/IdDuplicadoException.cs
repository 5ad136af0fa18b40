/*
 * ArgumentException for an id already in use; the caller supplies the message.
 */
using System;

namespace Zalvovo.Engine
{
	public class IdDuplicadoException : ArgumentException
	{
		public IdDuplicadoException(string mensagem)
			: base(mensagem)
		{
		}
	}
}
