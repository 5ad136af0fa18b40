/*
 * CristianoB's flight state, run once per frame by Update. It counts frames in flight, plays the
 * turning animation when facing flips, and steers horizontally from held input. Once Traf is
 * released, a release counter starts that switches to intermediate gravity and gives control back.
 * Flight ends in PararVoo with brusque gravity when that counter reaches FramesParaCairBruscamente
 * or the opponent's life is zero or below, and in PousarVoo on reaching the floor. While Traf
 * stays held, gentle gravity starts after FramesAteComecarDescerSuave and fall speed is capped at
 * VelocidadeMaximaQuedaSuave. Both counters live on the character and are not reset here.
 */
namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados {
	using System.Collections.Generic;
	using Jogabilidade;
	using Microsoft.Xna.Framework;
	using Zalvovo.Engine;
	using Zalvovo.Engine.ManuseioAnimacao.Animacoes;
	using Zalvovo.TrafMinimal.New;

	public class EstadoVoando : EstadoPersonagem {
		/// <summary>
		/// Requires a PersonagemCristianoB; for any other type the as cast gives null.
		/// </summary>
		private readonly PersonagemCristianoB cristiano;
		public EstadoVoando(Personagem personagem) : base("Voando", "Voo", personagem) { this.cristiano = (personagem as PersonagemCristianoB); }

		protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
			return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "ImpulsoVoo", "TrafNoAr", "DashFrenteVoo", "DashTrasVoo" };
		}

		private float GravidadeSuave { get { return Constantes.CristianoB.Float("Voando.GravidadeSuave"); } }
		private float VelocidadeMaximaQuedaSuave { get { return Constantes.CristianoB.Float("Voando.VelocidadeMaximaQuedaSuave"); } }
		private float FramesAteComecarDescerSuave { get { return Constantes.CristianoB.Float("Voando.FramesAteComecarDescerSuave"); } }
		private float GravidadeIntermediaria { get { return Constantes.CristianoB.Float("Voando.GravidadeIntermediaria"); } }
		private float GravidadeBrusca { get { return Constantes.CristianoB.Float("Voando.GravidadeBrusca"); } }
		private float AceleracaoHorizontal { get { return Constantes.CristianoB.Float("Voando.AceleracaoHorizontal"); } }
		private float VelocidadeMaximaHorizontal { get { return Constantes.CristianoB.Float("Voando.VelocidadeMaximaHorizontal"); } }
		private int FramesParaCairBruscamente { get { return Constantes.CristianoB.Int("Voando.FramesParaCairBruscamente"); } }
		private int FrameSom { get { return Constantes.CristianoB.Int("Voando.FrameSom"); } }
		private float MultiplicadorFreio { get { return Constantes.CristianoB.Float("Voando.MultiplicadorFreio"); } }

		protected override void OnInicializar() {
			personagem.EstaControlavel = false;
		}

		public override void Update(int frameAtual) {
			cristiano.FramesSeMantemVoando++;
			if (personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSom) {
				Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
			}

			/* Corrigir lado */
			if (CorrigirLado(false)) {
				personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("VooVira", false);
			}
			if (personagem.Sprite.ControladorAnimacoes.AnimacaoAtual.Id == "VooVira" &&
			    AnimacaoChegouAoFim()) {
				personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("Voo", false);
			}

			/* Se estiver segurando pra direita ou esquerda */
			AjustarVelocidadeHorizontal();

			/* Freiar depois q parar de segurar Traf */
			if (!TrafEstaSegurado() || cristiano.FramesSoltouTraf > 0) cristiano.FramesSoltouTraf++;
			// After a release the counter keeps growing every frame even if Traf is pressed again,
			// e.g. released on one frame gives 1, the next gives 2 whatever the input.
			if (cristiano.FramesSoltouTraf > 0) {
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeIntermediaria);
				personagem.EstaControlavel = true;
			}

			/* Parar voo */
			if (cristiano.FramesSoltouTraf >= FramesParaCairBruscamente || adversario.Vida <= 0) {
				// The return skips physics and the landing check after the handoff to PararVoo.
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeBrusca);
				personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
				return;
			}

			/* Aplicar fisica */
			personagem.AtualizarFisica();

			/* Resistir a queda */
			if (cristiano.FramesSeMantemVoando >= FramesAteComecarDescerSuave &&
			    personagem.Aceleracao.Y == 0) {
				// Only a zero vertical acceleration is replaced, so the release gravity is never
				// overwritten; after the cap below zeroes it, this runs again on the next frame
				// and the cap pulls speed back, keeping the fall at the cap.
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeSuave);
			}
			if (personagem.Velocidade.Y >= VelocidadeMaximaQuedaSuave &&
			    cristiano.FramesSoltouTraf == 0) {
				// The cap holds only while Traf has not been released in this flight; e.g. with a
				// cap of 2, a speed of 2.3 becomes 2 and acceleration is zeroed.
				personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
				personagem.Velocidade = new Vector2(personagem.Velocidade.X, VelocidadeMaximaQuedaSuave);
			}
			/* descer p chao */
			if (personagem.Posicao.Y >= cenario.AlturaChao) {
				// Landing is checked after physics, so the switch uses this frame's position; any
				// Y at or past the floor counts.
				personagem.ControladorEstados.TrocarEstado("PousarVoo", 1);
			}

		}

		/// <summary>
		/// Holding a direction clears friction and accelerates toward it, scaled by
		/// MultiplicadorFreio while still moving the other way, and clamps speed at
		/// VelocidadeMaximaHorizontal; with no direction held, acceleration stops and
		/// AceleracaoHorizontal is used as horizontal friction.
		/// </summary>
		private void AjustarVelocidadeHorizontal() {
			var direcao = GetDirecaoHorizontalSegurada();
			var freio = 1f;
			if (direcao == DirecaoSegurada.Direita) {
				personagem.Atrito = Vector2.Zero;
				// E.g. moving left at -3 while holding right with multiplier 2 gives twice
				// AceleracaoHorizontal until X is no longer negative.
				if (personagem.Velocidade.X < 0) freio = MultiplicadorFreio;
				if (personagem.Velocidade.X >= VelocidadeMaximaHorizontal) {
					personagem.Velocidade = new Vector2(VelocidadeMaximaHorizontal, personagem.Velocidade.Y);
					personagem.Aceleracao = new Vector2(0, personagem.Aceleracao.Y);
				} else {
					personagem.Aceleracao = new Vector2(AceleracaoHorizontal * freio, personagem.Aceleracao.Y);
				}
			}
			else if (direcao == DirecaoSegurada.Esquerda) {
				personagem.Atrito = Vector2.Zero;
				if (personagem.Velocidade.X > 0) freio = MultiplicadorFreio;
				if (personagem.Velocidade.X <= -VelocidadeMaximaHorizontal) {
					personagem.Velocidade = new Vector2(-VelocidadeMaximaHorizontal, personagem.Velocidade.Y);
					personagem.Aceleracao = new Vector2(0, personagem.Aceleracao.Y);
				} else {
					personagem.Aceleracao = new Vector2(-AceleracaoHorizontal * freio, personagem.Aceleracao.Y);
				}
			}
			else {
				personagem.Aceleracao = new Vector2(0, personagem.Aceleracao.Y);
				// Only the X friction is set; Atrito.Y is kept.
				personagem.Atrito = new Vector2(AceleracaoHorizontal, personagem.Atrito.Y);
			}

		}
	}
}
