/*
 * Drives the airborne part of Lourenco's second special move from a standing start. On entry the
 * character loses control and gets custom friction. On frame FrameImpulso it receives a vertical
 * impulse with its own gravity, plus two sounds. After that, physics advances each frame until the
 * character reaches ground height. On landing it is snapped to the ground with physics zeroed, a
 * landing spark and sound are emitted, and it hands off to Especial2EmPeBaixoPousando. All tuning
 * values come from Constantes.Lourenco under keys prefixed with the state id.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoEspecial2EmPeBaixo : EstadoPersonagem
	{
		public EstadoEspecial2EmPeBaixo(Personagem personagem)
			: base("Especial2EmPeBaixo", "Especial02Fin01", personagem)
		{
			Especial = true;
		}

		/// <summary>
		/// Each tuning getter queries Constantes.Lourenco on every access instead of caching the
		/// value in the state.
		/// </summary>
		private float Gravidade
		{
			get { return Constantes.Lourenco.Float("Especial2EmPeBaixo.Gravidade"); }
		}
		private float ImpulsoVertical
		{
			get { return Constantes.Lourenco.Float("Especial2EmPeBaixo.ImpulsoVertical"); }
		}
		private float AtritoVertical
		{
			get { return Constantes.Lourenco.Float("Especial2EmPeBaixo.AtritoVertical"); }
		}
		private float AtritoHorizontal
		{
			get { return Constantes.Lourenco.Float("Especial2EmPeBaixo.AtritoHorizontal"); }
		}

		private int PrimeiroFrameCancel
		{
			get { return Constantes.Lourenco.Int("Especial2EmPeBaixo.PrimeiroFrameCancel"); }
		}
		private int FrameImpulso
		{
			get { return Constantes.Lourenco.Int("Especial2EmPeBaixo.FrameImpulso"); }
		}

		public override bool DeAtaque
		{
			get { return true; }
		}
		protected override IList<FalaEstado> GerarFalasEstado()
		{
			var falas = new List<FalaEstado>();
			falas.Add(new FalaEstado("024", 4));
			return falas;
		}
		/// <summary>
		/// The comparison is strict, so with PrimeiroFrameCancel 10 cancelling is allowed from
		/// frame 11 onward.
		/// </summary>
		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancel;
		}
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			var ids = new List<string>();

			ids.Add("Especial1NoAr");
			ids.Add("TrafBaixoNoAr");
			ids.Add("TrafFrenteNoAr");
			ids.Add("TrafTrasNoAr");
			ids.Add("TrafNoAr");
			return ids;
		}
		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
		}
		public override void Update(int frameAtual)
		{
			// The impulse fires only when frameAtual equals FrameImpulso exactly; before that
			// frame the character just moves under the friction set on entry.
			if(frameAtual == FrameImpulso)
			{
				personagem.AplicarFisica(0, ImpulsoVertical, 0, 0, 0, Gravidade, true);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
			}
			personagem.AtualizarFisica();
			// A position at or below AlturaChao counts as landed, so any overshoot past the ground
			// in a frame is caught.
			if(personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.EstaNoChao = true;
				// Physics is zeroed before the position is clamped to AlturaChao, so the next
				// physics update cannot carry the character below the ground.
				personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
				personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
				personagem.ControladorEstados.TrocarEstado(
					"Especial2EmPeBaixoPousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
