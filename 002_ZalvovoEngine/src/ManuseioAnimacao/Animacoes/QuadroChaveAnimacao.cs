/*
 * A keyframe that shows one sprite-sheet cell with mirroring, rotation and alpha. Celula and
 * ReferenciaCelula are kept consistent: setting a cell regenerates its reference, and setting a
 * reference drops the cell. The keyframe counts as empty only when it has no reference. Its size
 * comes from the cell surface and cannot be set.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.ManuseioAnimacao.SpriteSheets;

namespace Zalvovo.Engine.ManuseioAnimacao.Animacoes
{
	public class QuadroChaveAnimacao : QuadroChave
	{
		#region Campos globais de classe.

		protected SpriteEffects tipoEspelhamento;
		protected TipoRotacao tipoRotacao;
		protected ReferenciaCelula referenciaCelula;
		protected Celula celula;
		protected byte alpha;

		#endregion

		#region Propriedades.

		public SpriteEffects TipoEspelhamento
		{
			get { return tipoEspelhamento; }
			set
			{
				if (tipoEspelhamento == value)
				{
					return;
				}

				tipoEspelhamento = value;
				OnAlterouTipoEspelhamento();
			}
		}

		public TipoRotacao TipoRotacao
		{
			get { return tipoRotacao; }
			set
			{
				if (tipoRotacao == value)
				{
					return;
				}

				tipoRotacao = value;
				OnAlterouTipoRotacao();
			}
		}

		public ReferenciaCelula ReferenciaCelula
		{
			get { return referenciaCelula; }
			set
			{
				if (referenciaCelula == value)
				{
					return;
				}

				// Clearing the cell means Celula reads null until one is assigned again, so
				// Tamanho reports zero even though EstaVazio is false.
				referenciaCelula = value;
				celula = null;
			}
		}

		public Celula Celula
		{
			get { return celula; }
			set
			{
				if (celula == value)
				{
					return;
				}

				celula = value;
				// A null cell yields a null reference, which makes the keyframe empty.
				referenciaCelula = celula == null ? null : celula.GerarReferenciaCelula();

				//Para assegurar que os controles redesenhem a célula adequadamente.
				OnAlterouConteudo(true);
			}
		}

		/// <summary>
		/// Unlike mirroring and rotation, changing alpha raises no event.
		/// </summary>
		public byte Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}
		#endregion

		#region Sobrescritas de QuadroChave.

		public override Microsoft.Xna.Framework.Vector2 OrigemFinal
		{
			get
			{
				// An explicit Origem wins; otherwise the cell's default origin is used, or zero
				// when there is no cell.
				return Origem ?? (Celula == null ? Microsoft.Xna.Framework.Vector2.Zero : Celula.OrigemPadrao);
			}
		}

		public override bool EstaVazio
		{
			get { return ReferenciaCelula == null; }
		}

		public override Microsoft.Xna.Framework.Vector2 Tamanho
		{
			get
			{
				return celula == null ? Microsoft.Xna.Framework.Vector2.Zero :
					   new Microsoft.Xna.Framework.Vector2(celula.Superficie.Width, celula.Superficie.Height);
			}
			// Assigned values are ignored, matching Redimensionavel being false.
			set
			{
				//Quadro de chave de célula nunca é redimensionável.
			}
		}

		public override bool Redimensionavel
		{
			get { return false; }
		}

		/// <summary>
		/// Sources of any other keyframe type are ignored and nothing is copied.
		/// </summary>
		public override void ClonarDe(QuadroChave quadroChave)
		{
			var quadroChaveAnimacao = quadroChave as QuadroChaveAnimacao;

			if (quadroChaveAnimacao == null)
			{
				return;
			}

			// The Celula setter raises the content-change and mirror/rotation events only when the
			// value actually differs.
			Celula = quadroChaveAnimacao.Celula;
			Origem = quadroChaveAnimacao.Origem;
			// Written to the field after Celula, so the source's reference replaces the one
			// generated from its cell, even when that cell is null.
			referenciaCelula = quadroChaveAnimacao.ReferenciaCelula;
			TipoEspelhamento = quadroChaveAnimacao.TipoEspelhamento;
			TipoRotacao = quadroChaveAnimacao.TipoRotacao;
			Alpha = quadroChaveAnimacao.Alpha;
		}

		#endregion

		#region EventHandler AlterouTipoEspelhamento.

		public event EventHandler AlterouTipoEspelhamento;

		private void OnAlterouTipoEspelhamento()
		{
			if (AlterouTipoEspelhamento != null)
			{
				AlterouTipoEspelhamento(this, new EventArgs());
			}
		}

		#endregion

		#region EventHandler AlterouTipoRotacao.

		public event EventHandler AlterouTipoRotacao;

		private void OnAlterouTipoRotacao()
		{
			if (AlterouTipoRotacao != null)
			{
				AlterouTipoRotacao(this, new EventArgs());
			}
		}

		#endregion
	}
}
