/*
 * Forward run state. On entry it restores control, sets a horizontal speed, spawns a Dash spark
 * and plays a sound. Each Update adds Gana at a fixed frame interval and then advances physics.
 * Speed, interval and amount are read from Constantes.Cristiano through the properties below. On
 * Finalizar, horizontal friction is set to 1 only if the run speed is still in effect.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Telas;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
	public class EstadoCorrendoFrente : EstadoPersonagem
	{
		public EstadoCorrendoFrente (Personagem personagem)
			: base ("CorrendoFrente", "Dash03Corre", personagem)
		{
		}

		private float VelocidadeHorizontal { get { return Zalvovo.TrafMinimal.New.Constantes.Cristiano.Float ("CorrendoFrente.VelocidadeHorizontal"); } }
		private int FrequenciaGana { get { return Zalvovo.TrafMinimal.New.Constantes.Cristiano.Int ("CorrendoFrente.FrequenciaGana"); } }
		private int EncherGana { get { return Zalvovo.TrafMinimal.New.Constantes.Cristiano.Int ("CorrendoFrente.EncherGana"); } }

		/// <summary>
		/// Only these action ids can follow the run. No guard, crouch or walk ids appear;
		/// PararCorrer is the only non-attack, non-jump entry.
		/// </summary>
		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			return new List<string>()
			{
				"Especial2EmPe",
				"Especial1EmPe",
				"TrafBaixoTrasEmPe",
				"TrafBaixoEmPe",
				"TrafCimaEmPe",
				"TrafFrenteEmPe",
				"TrafTrasEmPe",
				"TrafEmPe",
				"PrepararPuloTras",
				"PrepararPuloFrente",
				"PrepararPuloReto",
				"PararCorrer"
			};
		}

		protected override void OnInicializar()
		{
			this.personagem.EstaControlavel = true;
			// Starts the run at VelocidadeHorizontal with the final flag true; the five middle
			// values are all zero.
			this.personagem.AplicarFisica (this.VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
			this.telaLuta.InserirSpark (new Dash (this.personagem.Posicao, !this.personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom ("Especial").Play();
		}

		public override void Finalizar()
		{
			// Absolute values make the check work for both facings. With a speed of 6, a velocity
			// X of -6 matches, so horizontal friction becomes 1 and the vertical friction is kept.
			if (Math.Abs (this.personagem.Velocidade.X) == Math.Abs (this.VelocidadeHorizontal))
				this.personagem.Atrito = new Vector2 (1f, this.personagem.Atrito.Y);
		}

		public override void Update (int frameAtual)
		{
			// FrequenciaGana is used as a modulus, so it must be non-zero. With 10, frames 10, 20,
			// 30 each add EncherGana.
			if (frameAtual % this.FrequenciaGana == 0)
				this.personagem.Gana += this.EncherGana;

			this.personagem.AtualizarFisica();
		}
	}
}
