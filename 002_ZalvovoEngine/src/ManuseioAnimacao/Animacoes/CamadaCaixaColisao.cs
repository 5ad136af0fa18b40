using System.Collections.Generic;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Camada de caixas de colisão, com os parâmetros (nome e valor) que valem para todas as suas caixas.
	/// </summary>
	public class CamadaCaixaColisao : Camada
	{
		private readonly Dictionary<string, string> parametros = new Dictionary<string, string>();

		/// <summary>
		/// Returns the live dictionary, so changes made through it are seen by GetParametro.
		/// </summary>
		public Dictionary<string, string> Parametros
		{
			get { return parametros; }
		}

		public string GetParametro(string nome)
		{
			string valor;
			// An unknown name yields null rather than throwing.
			parametros.TryGetValue(nome, out valor);

			return valor;
		}

		public void SetParametro(string nome, string valor)
		{
			// Adds or overwrites the entry, and a null name throws ArgumentNullException.
			parametros[nome] = valor;
		}

		public new QuadroChaveCaixaColisao QuadroChavePorFrame(int frame)
		{
			return (QuadroChaveCaixaColisao)base.QuadroChavePorFrame(frame);
		}

		protected override QuadroChave InstanciarQuadroChave()
		{
			return new QuadroChaveCaixaColisao();
		}
	}
}
