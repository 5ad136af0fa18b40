/*
 * High backward jump. On entry the character leaves the ground with the configured horizontal and
 * vertical impulses and gravity, with the horizontal impulse boosted when it is already moving
 * backward; a jump effect is added and a sound plays. Each update advances physics. Once the
 * vertical position reaches the floor height, it switches to Pousando with a landing effect and
 * sound. The listed air actions stay available throughout.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoPulandoTrasAlto : Jogabilidade.EstadoPersonagem
	{
		public EstadoPulandoTrasAlto(Personagem personagem) : base("PulandoTrasAlto", "PulaForte", personagem)
		{ }

		private float Gravidade { get { return Constantes.Cristiano.Float("PulandoTrasAlto.Gravidade"); } }
		private float ImpulsoHorizontal { get { return Constantes.Cristiano.Float("PulandoTrasAlto.ImpulsoHorizontal"); } }
		private float ImpulsoVertical { get { return Constantes.Cristiano.Float("PulandoTrasAlto.ImpulsoVertical"); } }
		private float MultiplicadorDash { get { return Constantes.Cristiano.Float("PulandoTrasAlto.MultiplicadorDash"); } }

		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado> { new FalaEstado("UH6", 2) };
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
			{
				"Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr",
				"IniciarVoo", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr"
			};
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = false;

			float impulsoHorizontal = ImpulsoHorizontal;

			// Velocity opposite to facing, for example facing right with X = -3, means the
			// character is already moving backward, so the impulse is multiplied by
			// MultiplicadorDash. Standing still or moving forward keeps the base impulse.
			if ((personagem.ViradoParaDireita && personagem.Velocidade.X < 0f) ||
				(!personagem.ViradoParaDireita && personagem.Velocidade.X > 0f))
				impulsoHorizontal *= MultiplicadorDash;

			personagem.AplicarFisica(
				impulsoHorizontal, ImpulsoVertical, 0f, 0f, 0f, Gravidade, true);
			telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.Pulo(personagem), PosicaoNaCamada.Frente);

			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
		}

		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			// The floor lies at larger Y, so >= catches the frame on which the fall reaches or
			// passes it.
			if (personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
