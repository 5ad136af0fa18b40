/*
 * Collision-box keyframe: a resizable rectangle whose size change raises AlterouConteudo with
 * true, plus a Cor and a string parameter dictionary. ClonarDe copies origin, size, color and
 * parameters from another box keyframe and leaves frame timing to the caller.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	/// <summary>
	/// Caixa de colisão de um quadro-chave: retângulo do Tamanho dado, posicionado pela origem, com seus parâmetros.
	/// </summary>
	public class QuadroChaveCaixaColisao : QuadroChave
	{
		private readonly Dictionary<string, string> parametros = new Dictionary<string, string>();
		private Vector2 tamanho;

		public Color Cor { get; set; }

		public Dictionary<string, string> Parametros
		{
			get { return parametros; }
		}

		public string GetParametro(string nome)
		{
			string valor;
			parametros.TryGetValue(nome, out valor);

			return valor;
		}

		public void SetParametro(string nome, string valor)
		{
			parametros[nome] = valor;
		}

		public override bool EstaVazio
		{
			// A box 0.5 wide counts as empty, as does any box with width or height under 1.
			get { return tamanho.X < 1 || tamanho.Y < 1; }
		}

		public override Vector2 Tamanho
		{
			get { return tamanho; }
			set
			{
				if (tamanho == value)
				{
					return;
				}

				tamanho = value;
				OnAlterouConteudo(true);
			}
		}

		public override bool Redimensionavel
		{
			get { return true; }
		}

		public override void ClonarDe(QuadroChave quadroChave)
		{
			var quadroChaveCaixaColisao = quadroChave as QuadroChaveCaixaColisao;

			// Keyframes of any other type are ignored, and this one stays unchanged.
			if (quadroChaveCaixaColisao == null)
			{
				return;
			}

			Origem = quadroChaveCaixaColisao.Origem;
			Tamanho = quadroChaveCaixaColisao.Tamanho;
			Cor = quadroChaveCaixaColisao.Cor;

			// Clearing first makes the copy replace the existing parameters rather than merge with
			// them.
			parametros.Clear();
			foreach (KeyValuePair<string, string> parametro in quadroChaveCaixaColisao.Parametros)
			{
				parametros.Add(parametro.Key, parametro.Value);
			}
		}
	}
}
