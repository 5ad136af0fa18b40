/*
 * Performs Lourenco's high backward jump. On entry the character is made airborne and controllable
 * and gets horizontal and vertical impulses with the state's gravity. The horizontal impulse is
 * enlarged when the character is already moving backwards. A jump spark and sound mark the start.
 * Each Update advances physics, and on reaching ground height the state switches to Pousando with
 * a landing spark and sound. Aerial attacks, wall jumps and air guard are the possible follow-ups.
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
	public class EstadoPulandoTrasAlto : EstadoPersonagem
	{
		public EstadoPulandoTrasAlto(Personagem personagem)
			: base("PulandoTrasAlto", "PuloForteTras", personagem)
		{
		}

		/// <summary>
		/// Tuning getters read Constantes.Lourenco on each access under PulandoTrasAlto keys.
		/// </summary>
		private float Gravidade
		{
			get { return Constantes.Lourenco.Float("PulandoTrasAlto.Gravidade"); }
		}
		private float ImpulsoHorizontal
		{
			get { return Constantes.Lourenco.Float("PulandoTrasAlto.ImpulsoHorizontal"); }
		}
		private float ImpulsoVertical
		{
			get { return Constantes.Lourenco.Float("PulandoTrasAlto.ImpulsoVertical"); }
		}
		private float MultiplicadorDash
		{
			get { return Constantes.Lourenco.Float("PulandoTrasAlto.MultiplicadorDash"); }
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
			ids.Add("PuloParedeDaDireita");
			ids.Add("PuloParedeDaEsquerda");
			ids.Add("DefenderNoAr");

			return ids;
		}
		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.EstaNoChao = false;
			float impulsoHorizontal = ImpulsoHorizontal;
			// Velocity pointing away from the facing direction, for example facing right with
			// Velocidade.X of -3, multiplies the impulse by MultiplicadorDash; a velocity of zero
			// or one pointing forward keeps the plain value.
			if ((personagem.ViradoParaDireita && personagem.Velocidade.X < 0)
				|| (!personagem.ViradoParaDireita && personagem.Velocidade.X > 0))
				impulsoHorizontal *= MultiplicadorDash;

			personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
			telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
		}
		public override void Update(int frameAtual)
		{
			personagem.AtualizarFisica();
			// This state neither clamps the position to the ground nor sets EstaNoChao; it only
			// switches state and emits the landing effects.
			if(personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
	}
}
