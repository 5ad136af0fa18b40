/*
 * Shows a logo splash screen. The logo fades in over a white background, holds, fades out, and
 * then hands control to TelaTitulo. Initialize gathers the services and builds the logo, Reiniciar
 * resets the counter, the alpha and the phase, and Update moves through the three phases in order.
 * Draw clears to white and draws the logo with its current alpha. Reiniciar must run before Update
 * so that the fade starts from alpha 0.
 */
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Microsoft.Xna.Framework.Graphics;
using Zalvovo.Engine.Recursos;
using Microsoft.Xna.Framework;
using Zalvovo.Engine.Video;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.TrafMinimal.Telas
{
	public class TelaZalvovo : Tela
	{
		/// <summary>
		/// These are the phases of the splash, in order: fading in, holding, and fading out.
		/// </summary>
		private enum EstadoTela
		{
			Surgindo,
			Parada,
			Sumindo
		}
		
		#region Atributos
		
		private GerenciadorTelas gerenciadorTelas;
		
		private SpriteBatch spriteBatch;
		private GerenciadorVideoJogo gerenciadorVideoJogo;
		private Renderizador2D renderizador2D;
		private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
		private GerenciadorJogadores gerenciadorJogadores;
		
		private SpriteEstatico spriteLogo;
		private int frameAtual;
		
		private EstadoTela estado;
		
		#endregion
		
		#region Id
		
		public override string Id
		{
			get
			{
				return "TelaZalvovo";
			}
		}
		
		#endregion
		
		#region Initialize()
		
		public override void Initialize()
		{
			gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
			
			spriteBatch = Engine.Servicos.Get<SpriteBatch>();
			gerenciadorVideoJogo = Engine.Servicos.Get<GerenciadorVideoJogo>();
			gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
			renderizador2D = Engine.Servicos.Get<Renderizador2D>();
			
			gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();
			
			// The logo is centered on the screen center, so it stays centered at any resolution.
			spriteLogo = new SpriteEstatico("Interface", "1", "142");
			spriteLogo.PosicaoOrigem = PosicaoOrigem.Centro;
			spriteLogo.Posicao = gerenciadorVideoJogo.CentroTela;
		}
		
		#endregion
		
		#region Reiniciar()
		
		/// <summary>
		/// The logo and the counter are reset here rather than in Initialize, so the splash replays
		/// each time the screen is restarted.
		/// </summary>
		public override void Reiniciar()
		{
			frameAtual = 0;
			
			spriteLogo.Alpha = 0;
			
			estado = EstadoTela.Surgindo;
		}
		
		#endregion
		
		#region Update(long)
		
		public override void Update(long frameJogo)
		{
			// The counter runs through every phase, so frames spent fading in count toward the
			// hold limit.
			frameAtual++;
			
			if (estado == EstadoTela.Surgindo)
			{
				spriteLogo.AddAlpha(3);
				
				// Alpha rises by 3 per frame from 0 and reaches exactly 255 after 85 frames.
				if (spriteLogo.Alpha == 255)
				{
					estado = EstadoTela.Parada;
				}
			}
			else if (estado == EstadoTela.Parada)
			{
				// The hold ends at frame 300 counted from the reset, which leaves about 215 frames
				// after an 85-frame fade-in. Enter, Escape, Space, or Start from either player
				// skips it early. The test uses equality, so it fires only on frame 300 itself.
				if (frameAtual == 300
				|| gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Enter)
				|| gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Escape)
				|| gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Space)
				|| gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Start)
	            || gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Start))
				{
					estado = EstadoTela.Sumindo;
				}
			}
			else if (estado == EstadoTela.Sumindo)
			{
				// The fade-out runs at 4 per frame, faster than the fade-in. The screen changes
				// once alpha reads 0.
				spriteLogo.AddAlpha(-4);
				
				if (spriteLogo.Alpha == 0)
				{
					gerenciadorTelas.TrocarTela("TelaTitulo");
				}
			}
		}
		
		#endregion
		
		#region Draw(long)
		
		public override void Draw(long frameJogo)
		{
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
			
			// A white rectangle the size of the native resolution is drawn first, so the fading
			// logo blends against white instead of the previous frame.
			renderizador2D.DesenharRetangulo(new Microsoft.Xna.Framework.Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa, gerenciadorVideoJogo.AlturaResolucaoNativa), Microsoft.Xna.Framework.Color.White, true);
			
			spriteLogo.Draw();
			
			spriteBatch.End();
		}
		
		#endregion
	}
}
