/*
 * Debug keyboard controls. Each update reads the keyboard and flips public flags that drawing code
 * can check to show diagnostic overlays, toggles antialiasing on the video manager, and can reload
 * the tuning constants. While the fight screen is current it also edits live fight state:
 * palettes, gauge and life values, and the shared light template's shape, shadow alpha, position
 * and sampler. Initialize must run before Update, because the screen and video managers are looked
 * up there rather than in the constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Video;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Telas;
using Math = System.Math;

namespace Zalvovo.TrafMinimal
{
	public class Debugger : IServico
	{
		private readonly DispositivoTeclado dispositivoTeclado;

		private GerenciadorTelas gerenciadorTelas;

		private GerenciadorVideoJogo gerenciadorVideoJogo;

		/// <summary>
		/// Kept as a mutable field so MoverCruz can change X and Y in place; adjusting a component
		/// of a Vector2 returned by a property would not compile.
		/// </summary>
		private Vector2 posicaoCruz;

		/// <summary>
		/// Returns a copy, so only MoverCruz moves the cross; it starts at (0, 0).
		/// </summary>
		public Vector2 PosicaoCruz
		{
			get
			{
				return posicaoCruz;
			}
		}

		public bool DeveDesenharTempoJogo { get; private set; }

		public bool DeveDesenharInfoVideo { get; private set; }

		public bool DeveDesenharBufferComandos { get; private set; }

		public bool DeveDesenharCaixasColisao { get; private set; }

		public bool DeveDesenharPosicoes { get; private set; }

		public bool DeveDesenharInfoCamera { get; private set; }
		
		public bool DeveDesenharInfoSombra { get; private set; }
		
		public bool DeveUtilizarLuzTeste { get; private set; }
		
		public bool DeveExibirCruz { get; private set; }
		
		public bool DeveOcultarTudo { get; private set; }
		
		public bool DeveOcultarHud { get; private set; }

		public Debugger(DispositivoTeclado dispositivoTeclado)
		{
			this.dispositivoTeclado = dispositivoTeclado;
		}

		public void Initialize()
		{
			gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
			gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
		}

		/// <summary>
		/// Toggles use EntradaFoiPressionadaAgora. The cross movement and the light and shadow
		/// tweaks use EntradaEstaPressionada, so they keep changing every update while the key is
		/// held.
		/// </summary>
		public void Update()
		{
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F3))
			{
				DeveDesenharBufferComandos = !DeveDesenharBufferComandos;
			}

			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F4))
			{
				// With either Control key held, F4 reloads Constantes instead of toggling
				// collision boxes. Values read through Constantes on each access, such as the
				// CristianoB state tunings, then pick up the new numbers.
				if (dispositivoTeclado.EntradaEstaPressionada(Keys.LeftControl) || dispositivoTeclado.EntradaEstaPressionada(Keys.RightControl))
				{
					Constantes.Carregar();
				}
				else
				{
					DeveDesenharCaixasColisao = !DeveDesenharCaixasColisao;
				}
			}

			// Both flags start false and always flip together, so they stay equal; F10 does the
			// same for the time and video flags.
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F5))
			{
				DeveDesenharPosicoes = !DeveDesenharPosicoes;
				DeveDesenharInfoCamera = !DeveDesenharInfoCamera;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F6))
			{
				gerenciadorVideoJogo.AntiSerrilhamento = !gerenciadorVideoJogo.AntiSerrilhamento;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F7))
			{
				DeveDesenharInfoSombra = !DeveDesenharInfoSombra;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F8))
			{
				DeveUtilizarLuzTeste = !DeveUtilizarLuzTeste;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F9))
			{
				DeveExibirCruz = !DeveExibirCruz;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F10))
			{
				DeveDesenharTempoJogo = !DeveDesenharTempoJogo;
				DeveDesenharInfoVideo = !DeveDesenharInfoVideo;
			}
			// DebugTelaLuta returns at once unless the fight screen is current, so its keys do
			// nothing elsewhere, including the HUD and hide-all toggles.
			DebugTelaLuta();
			MoverCruz();
		}

		private void MoverCruz()
		{
			if (!DeveExibirCruz)
			{
				return;
			}
			// Up wins over Down and Left over Right, but one vertical and one horizontal step can
			// combine. Each update moves one unit with no bounds: holding Up for 30 updates from
			// (0, 0) gives (0, -30).
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.Up))
			{
				posicaoCruz.Y -= 1;
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.Down))
			{
				posicaoCruz.Y += 1;
			}
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.Left))
			{
				posicaoCruz.X -= 1;
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.Right))
			{
				posicaoCruz.X += 1;
			}
		}

		private void DebugTelaLuta()
		{
			// Matches the screen only by its Id string; the cast below then throws
			// InvalidCastException if a screen with that Id is not a TelaLuta.
			if (gerenciadorTelas.TelaAtual == null || gerenciadorTelas.TelaAtual.Id != "TelaLuta")
			{
				return;
			}
			var telaLuta = (TelaLuta)gerenciadorTelas.TelaAtual;
			// Q and R step forward through palettes, Tab and E step back; Q and Tab act on the
			// first character, E and R on the second. Within each pair the first key wins if both
			// are pressed in one update.
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Q))
			{
				telaLuta.PersonagemUm.Sprite.ControladorPaletas.TrocarParaPaletaSeguinte();
			}
			else if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.Tab))
			{
				telaLuta.PersonagemUm.Sprite.ControladorPaletas.TrocarParaPaletaAnterior();
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.E))
			{
				telaLuta.PersonagemDois.Sprite.ControladorPaletas.TrocarParaPaletaAnterior();
			}
			else if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.R))
			{
				telaLuta.PersonagemDois.Sprite.ControladorPaletas.TrocarParaPaletaSeguinte();
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D1))
			{
				FonteLuz.Template.DeForaParaDentro = !FonteLuz.Template.DeForaParaDentro;
			}
			// Taper pixels change by 2 and projection factor by 0.1 per press, with no bounds, so
			// both can go negative.
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D2))
			{
				FonteLuz.Template.PixelsAfunilamento -= 2f;
			}
			else if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D3))
			{
				FonteLuz.Template.PixelsAfunilamento += 2f;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D4))
			{
				FonteLuz.Template.FatorProjecao -= 0.1f;
			}
			else if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D5))
			{
				FonteLuz.Template.FatorProjecao += 0.1f;
			}
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.D6))
			{
				// The alpha is computed as an int and clamped before the byte cast, so it stops at
				// the edge instead of wrapping: 0 minus 1 gives -1, clamped to 0.
				byte novoValor = (byte)Math.Max(0, FonteLuz.Template.CorSombraInicial.A - 1);
				FonteLuz.Template.CorSombraInicial = new Color(
					FonteLuz.Template.CorSombraInicial.R, 
					FonteLuz.Template.CorSombraInicial.G, 
					FonteLuz.Template.CorSombraInicial.B, 
					novoValor);
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.D7))
			{
				// 255 plus 1 gives 256, clamped back to 255.
				byte novoValor = (byte)Math.Min(255, FonteLuz.Template.CorSombraInicial.A + 1);
				FonteLuz.Template.CorSombraInicial = new Color(
					FonteLuz.Template.CorSombraInicial.R, 
					FonteLuz.Template.CorSombraInicial.G, 
					FonteLuz.Template.CorSombraInicial.B, 
					novoValor);
			}
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.D8))
			{
				// The final shadow alpha steps the same way, one unit per update while D8 or D9 is
				// held, clamped to 0..255.
				byte novoValor = (byte)Math.Max(0, FonteLuz.Template.CorSombraFinal.A - 1);
				FonteLuz.Template.CorSombraFinal = new Color(
					FonteLuz.Template.CorSombraInicial.R, 
					FonteLuz.Template.CorSombraInicial.G, 
					FonteLuz.Template.CorSombraInicial.B, 
					novoValor);
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.D9))
			{
				byte novoValor = (byte)Math.Min(255, FonteLuz.Template.CorSombraFinal.A + 1);
				FonteLuz.Template.CorSombraFinal = new Color(
					FonteLuz.Template.CorSombraInicial.R, 
					FonteLuz.Template.CorSombraInicial.G, 
					FonteLuz.Template.CorSombraInicial.B, 
					novoValor);
			}
			// Held keys move the light 2 pixels per update: Y and H change Y, G and J change X,
			// and the first key of each pair wins.
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.Y))
			{
				FonteLuz.Template.Posicao = new Vector2(
					FonteLuz.Template.Posicao.X, 
					FonteLuz.Template.Posicao.Y - 2);
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.H))
			{
				FonteLuz.Template.Posicao = new Vector2(
					FonteLuz.Template.Posicao.X, 
					FonteLuz.Template.Posicao.Y + 2);
			}
			if (dispositivoTeclado.EntradaEstaPressionada(Keys.G))
			{
				FonteLuz.Template.Posicao = new Vector2(
					FonteLuz.Template.Posicao.X - 2, 
					FonteLuz.Template.Posicao.Y);
			}
			else if (dispositivoTeclado.EntradaEstaPressionada(Keys.J))
			{
				FonteLuz.Template.Posicao = new Vector2(
					FonteLuz.Template.Posicao.X + 2, 
					FonteLuz.Template.Posicao.Y);
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.D0))
			{
				// Cycles PointClamp, then AnisotropicClamp, then LinearClamp, then back to
				// PointClamp; any other sampler also resets to PointClamp.
				if (FonteLuz.Template.SamplerState == SamplerState.PointClamp)
				{
					FonteLuz.Template.SamplerState = SamplerState.AnisotropicClamp;
				}
				else if (FonteLuz.Template.SamplerState == SamplerState.AnisotropicClamp)
				{
					FonteLuz.Template.SamplerState = SamplerState.LinearClamp;
				}
				else
				{
					FonteLuz.Template.SamplerState = SamplerState.PointClamp;
				}
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F1))
			{
				telaLuta.Cenario.Sprite.ControladorPaletas.TrocarParaPaletaSeguinte();
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.F2))
			{
				DeveOcultarHud = !DeveOcultarHud;
			}
			// The Left Control press that starts a Ctrl+F4 reload also fires this on the fight
			// screen, adding 400 to both gauges with no cap here.
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.LeftControl))
			{
				telaLuta.PersonagemUm.Gana += 400;
				telaLuta.PersonagemDois.Gana += 400;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.LeftAlt))
			{
				telaLuta.PersonagemUm.Vida = 100;
				telaLuta.PersonagemDois.Vida = 100;
			}
			if (dispositivoTeclado.EntradaFoiPressionadaAgora(Keys.LeftShift))
			{
				DeveOcultarTudo = !DeveOcultarTudo;
			}
		}

		public void UnloadContent()
		{
		}
	}
}
