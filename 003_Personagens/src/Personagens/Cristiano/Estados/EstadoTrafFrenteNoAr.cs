/*
 * Airborne attack state: on entry it launches the character with the configured impulses and
 * gravity and adds 10 to Gana, then each frame plays a sound at FrameSom, restores control at
 * FrameControlavel, advances physics and, once Y reaches the floor, switches to Pousando with a
 * landing spark and sound. Every frame and force value is read from New.Constantes.Cristiano on
 * each access rather than cached, and PodeCancelarNesteFrame opens an exclusive window between two
 * of them.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;



namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoTrafFrenteNoAr : EstadoPersonagem
	{
		#region Atributos

		private float Gravidade
		{
			get { return New.Constantes.Cristiano.Float("TrafFrenteNoAr.Gravidade"); }
		}
		
		private float ImpulsoHorizontal
		{
			get { return New.Constantes.Cristiano.Float("TrafFrenteNoAr.ImpulsoHorizontal"); }
		}

		private float ImpulsoVertical
		{
			get { return New.Constantes.Cristiano.Float("TrafFrenteNoAr.ImpulsoVertical"); }
		}

		private int PrimeiroFrameCancel
		{
			get { return New.Constantes.Cristiano.Int("TrafFrenteNoAr.PrimeiroFrameCancel"); }
		}

		private int UltimoFrameCancel
		{
			get { return New.Constantes.Cristiano.Int("TrafFrenteNoAr.UltimoFrameCancel"); }
		}

		private int FrameSom
		{
			get { return New.Constantes.Cristiano.Int("TrafFrenteNoAr.FrameSom"); }
		}

		private int FrameControlavel
		{
			get { return New.Constantes.Cristiano.Int("TrafFrenteNoAr.FrameControlavel"); }
		}
		#endregion

		#region Propriedades
		/// <summary>
		/// True makes this state count as an attack for the actions that read DeAtaque, such as
		/// AcaoDefenderAbaixado and AcaoTrafTrasEmPe.
		/// </summary>
		public override bool DeAtaque
		{
			get { return true; }
		}
		#endregion

		#region Construtores

		public EstadoTrafFrenteNoAr(Personagem personagem) 
			: base("TrafFrenteNoAr", "ArTrafFrente", personagem) { }

		#endregion
		
		#region Métodos

		#region Overrides
		protected override IList<FalaEstado> GerarFalasEstado()
		{
			return new List<FalaEstado>()
				   {
					   new FalaEstado("RA6", 3),
					   new FalaEstado("RA13", 3),
					   new FalaEstado("RA14", 3)
				   };
		}

		/// <summary>
		/// Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only
		/// frames 6 to 9 allow a cancel.
		/// </summary>
		public override bool PodeCancelarNesteFrame(int frame)
		{
			return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
		}

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>
                   {
                       "Especial1NoAr",
                       "TrafBaixoNoAr",
                       "TrafTrasNoAr",
                       "IniciarVoo",
                       "TrafNoAr",
                       "PuloParedeDaDireita",
                       "PuloParedeDaEsquerda",
                       "DefenderNoAr"
                   };
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = false;
			personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);
			personagem.Gana += 10;
		}

		public override void Update(int frameAtual)
		{
			if(frameAtual == FrameSom)
			{
				Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
			}

			if(frameAtual == FrameControlavel)
			{
				personagem.EstaControlavel = true;
			}

			personagem.AtualizarFisica();

			// Physics runs before this floor test so the test sees this frame's new Y; the spark
			// and sound after TrocarEstado still run in this same call.
			if(personagem.Posicao.Y >= cenario.AlturaChao)
			{
				personagem.ControladorEstados.TrocarEstado("Pousando", 1);
				telaLuta.InserirSpark(new Pouso(personagem), New.PosicaoNaCamada.Frente);
				Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
			}
		}
		#endregion

		#endregion
	}
}
