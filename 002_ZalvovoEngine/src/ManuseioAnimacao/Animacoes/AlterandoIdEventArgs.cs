using System;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Argumentos da troca de id de uma animação; Cancelar mantém o id anterior.
	/// </summary>
	public class AlterandoIdEventArgs : EventArgs
	{
		public string IdAnterior { get; private set; }

		public string IdNovo { get; private set; }

		/// <summary>
		/// Defaults to false, so the change goes ahead unless a handler sets it.
		/// </summary>
		public bool Cancelar { get; set; }

		public AlterandoIdEventArgs(string idAnterior, string idNovo)
		{
			IdAnterior = idAnterior;
			IdNovo = idNovo;
		}
	}
}
