/*
 * Handles Lourenco's jump off a wall on the left. On entry the character is forced to face right,
 * marked airborne and made uncontrollable. Update does nothing until frame FrameImpulso. On that
 * frame the animation switches to PulaForteFrente, control is restored, the impulse and gravity
 * are applied and a wall spark and sound are played. From then on physics advances each frame
 * until the character reaches ground height and switches to Pousando.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoPuloParedeDaEsquerda : EstadoPersonagem
	{
		public EstadoPuloParedeDaEsquerda(Personagem personagem)
			: base("PuloParedeDaEsquerda", "PulaCanto", personagem)
		{
		}

		private float Gravidade
		{
			get { return Constantes.Lourenco.Float("PuloParedeDaEsquerda.Gravidade"); }
		}
		private float ImpulsoHorizontal
		{
			get { return Constantes.Lourenco.Float("PuloParedeDaEsquerda.ImpulsoHorizontal"); }
		}
		private float ImpulsoVertical
		{
			get { return Constantes.Lourenco.Float("PuloParedeDaEsquerda.ImpulsoVertical"); }
		}
		private int FrameImpulso
		{
			get { return Constantes.Lourenco.Int("PuloParedeDaEsquerda.FrameImpulso"); }
		}

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			var falas = new List<FalaEstado>();
			falas.Add(new FalaEstado("045", 2));
			falas.Add(new FalaEstado("046", 2));
			return falas;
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
			// Facing is forced to the right on entry, whatever the character faced before.
			personagem.ViradoParaDireita = true;
			personagem.EstaNoChao = false;
		}

		public override void Update(int frameAtual)
		{
			// Before the impulse frame there is no physics update or ground check, so the
			// character holds its position and cannot land.
			if (frameAtual < FrameImpulso)
				return;
			if (frameAtual == FrameImpulso)
			{
				// The animation is replaced starting at its first frame, and only here does the
				// character regain control.
				ControladorAnimacoes controlador = personagem.Sprite.ControladorAnimacoes;
				int frame = 0;
				controlador.TrocarAnimacao("PulaForteFrente", false, frame);
				personagem.EstaControlavel = true;
				personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
				// The wall spark is placed at the current position, with the flag set to true.
				telaLuta.InserirSpark(new PuloParede(personagem.Posicao, true), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
			}
			personagem.AtualizarFisica();
			// Same landing rule as the other jumps: a Y at or past AlturaChao ends the state in
			// Pousando.
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
