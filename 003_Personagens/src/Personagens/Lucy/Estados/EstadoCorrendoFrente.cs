/*
 * Runs Lucy's forward dash loop. On entry she stays controllable, gets a fixed horizontal
 * velocity, and a dash spark and sound are emitted. Each Update adds Gana at a fixed frame
 * interval, advances physics, and plays a footstep on three animation frames. On exit, friction is
 * adjusted if the run speed is still intact. The state has no exit of its own; it ends through the
 * listed actions, such as PararCorrer or attacks.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
	public class EstadoCorrendoFrente : EstadoPersonagem
	{
		public EstadoCorrendoFrente(Personagem personagem)
			: base("CorrendoFrente", "Dash03Corre", personagem)
		{
		}

		private float VelocidadeHorizontal
		{
			get { return Constantes.Lucy.Float("CorrendoFrente.VelocidadeHorizontal"); }
		}
		private int FrequenciaGana
		{
			get { return Constantes.Lucy.Int("CorrendoFrente.FrequenciaGana"); }
		}
		private int EncherGana
		{
			get { return Constantes.Lucy.Int("CorrendoFrente.EncherGana"); }
		}
		private int FramePrimeiroPasso
		{
			get { return Constantes.Lucy.Int("CorrendoFrente.FramePrimeiroPasso"); }
		}
		private int FramePassoEsquerda
		{
			get { return Constantes.Lucy.Int("CorrendoFrente.FramePassoEsquerda"); }
		}
		private int FramePassoDireita
		{
			get { return Constantes.Lucy.Int("CorrendoFrente.FramePassoDireita"); }
		}
		

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
		{
			var ids = new List<string>();

			ids.Add("Especial2EmPe");
			ids.Add("Especial1EmPe");
			ids.Add("TrafBaixoTrasEmPe");
			ids.Add("TrafBaixoEmPe");
			ids.Add("TrafCimaEmPe");
			ids.Add("TrafFrenteEmPe");
			ids.Add("TrafTrasEmPe");
			ids.Add("TrafEmPe");
			ids.Add("PrepararPuloTras");
			ids.Add("PrepararPuloFrente");
			ids.Add("PrepararPuloReto");
			ids.Add("PararCorrer");

			return ids;
		}

		protected override void OnInicializar()
		{
			personagem.EstaControlavel = true;
			personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
			// The dash spark is created with the flag set to the opposite of the facing direction.
			telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
			Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
		}
		public override void Finalizar()
		{
			// If the absolute X velocity still equals the run speed, so both -6 and 6 match a
			// speed of 6, the horizontal friction is set to 1 and the vertical friction is kept.
			if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
				personagem.Atrito = new Vector2(1, personagem.Atrito.Y);
		}
		public override void Update(int frameAtual)
		{
			// Gana increases on every frame that is a multiple of FrequenciaGana; a FrequenciaGana
			// of 0 makes the modulo throw DivideByZeroException.
			if (frameAtual % FrequenciaGana == 0)
				personagem.Gana += EncherGana;
			personagem.AtualizarFisica();

			// Footsteps follow the sprite's animation frame, not the state's frame counter, so
			// they stay in step with the looping run animation.
			if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePrimeiroPasso ||
				personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoEsquerda ||
				personagem.Sprite.ControladorAnimacoes.FrameAtual == FramePassoDireita)
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Passo (Salto Alto) 1").Play();
		}
	}
}
