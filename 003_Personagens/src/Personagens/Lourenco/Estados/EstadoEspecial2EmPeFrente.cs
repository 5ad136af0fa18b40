/*
 * Forward finisher of a special move. On entry control is withheld and friction comes from the
 * constants. At FrameEfeito a Carcara effect is created behind the character and sounds play. At
 * FrameImpulso the jump impulse and gravity are applied. Each frame physics advances and the
 * effect follows the character's position. On reaching the floor the character is snapped there,
 * stopped and sent to Especial2EmPeFrentePousando. A body hit sets the opponent burning for 50
 * frames.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoEspecial2EmPeFrente : Jogabilidade.EstadoPersonagem
	{
		public EstadoEspecial2EmPeFrente(Personagem personagem) : base("Especial2EmPeFrente", "Especial02Fin02", personagem) { Especial = true; }

		private float Gravidade { get { return Constantes.Lourenco.Float("Especial2EmPeFrente.Gravidade"); } }
		private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeFrente.ImpulsoHorizontal"); } }
		private float ImpulsoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeFrente.ImpulsoVertical"); } }
		private float AtritoVertical { get { return Constantes.Lourenco.Float("Especial2EmPeFrente.AtritoVertical"); } }
		private float AtritoHorizontal { get { return Constantes.Lourenco.Float("Especial2EmPeFrente.AtritoHorizontal"); } }
		private int FrameImpulso { get { return Constantes.Lourenco.Int("Especial2EmPeFrente.FrameImpulso"); } }
		private int FrameEfeito { get { return Constantes.Lourenco.Int("Especial2EmPeFrente.FrameEfeito"); } }

		public override bool DeAtaque { get { return true; } }

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado> { new FalaEstado("024", 4) };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
		}

		/// <summary>
		/// Holds the effect only while this state drives its position; Finalizar switches its
		/// animation, places it and releases it.
		/// </summary>
		Carcara carcara;

		public override void Finalizar()
		{
			// The effect does not exist if the state ends before FrameEfeito, so the null check
			// covers that case.
			if (carcara != null)
			{
				carcara.TrocarAnimacao();
				carcara.Posicao = personagem.Posicao;
				carcara = null;
			}
		}

		public override void Update(int frameAtual)
		{
			if (frameAtual == FrameEfeito)
			{
				carcara = new Carcara(personagem, personagem.ViradoParaDireita);
				telaLuta.InserirSpark(carcara, PosicaoNaCamada.Tras);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Chamas").Play();
			}
			if (frameAtual == FrameImpulso)
				personagem.AplicarFisica(
					ImpulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade, true);
			personagem.AtualizarFisica();
			// The effect follows the character only on airborne frames; Finalizar copies the
			// position once more when it releases the effect.
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.EstaNoChao = true;
				personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
				personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
				personagem.ControladorEstados.TrocarEstado("Especial2EmPeFrentePousando", 1);
			}
			else if (carcara != null) carcara.Posicao = personagem.Posicao;
		}

		protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
		{
			// The 50 is assigned, not added, so repeated hits restart the count instead of
			// stacking it.
			adversario.FramesPegandoFogo = 50;
		}
	}
}
