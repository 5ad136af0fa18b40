/*
 * Credits screen. Initialize fetches the services and builds one centered Texto per credit line
 * plus a title. Update counts frames and, once more than 120 have passed, switches to
 * "TelaZalvovo" when Enter, Escape or Space is pressed or either player presses Start. Draw fills
 * the native resolution with black and draws every text in a single deferred batch.
 */
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioEntrada.Controles;
using Zalvovo.Engine.ManuseioEntrada.Dispositivos;
using Zalvovo.Engine.Video;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.TrafMinimal.Telas
{
	public class TelaCreditos : Tela
	{
		public override string Id => "TelaCreditos";

		private const int AlturaInicioCreditos = 60;
		private const int DistanciaEntreCreditos = 28;

		private readonly List<Texto> textosCreditos = new List<Texto>();
		/// <summary>
		/// Eleven entries, each shown on its own centered line in list order.
		/// </summary>
		private readonly List<string> creditos = new List<string>
													 {
															 "Game Design - Carlos Mendes", "Animação - Carlos Mendes e Bruno Costa",
															 "Cenário- Bruno Costa e Pedro Alves", "Dublagem da Lucy - Marina Souza",
															 "Dublagem do Lourenço - Rafael Nunes", "Dublagem do Cristiano - Renato Rocha",
															 "Dublagem da Narradora - Beatriz Ramos", "Programação - Gustavo Pereira",
															 "Sonoplastia - Rafael Nunes, Felipe Moraes",
															 "Trilha Sonora - Felipe Moraes e Carlos Mendes", "Estúdio de Gravação - Rafael Nunes"
													 };

		private readonly Color corFundo = new Color(0, 0, 0);
		private readonly Color corTexto = new Color(255, 255, 255);

		private GerenciadorTelas gerenciadorTelas;
		private SpriteBatch spriteBatch;
		private GerenciadorVideoJogo gerenciadorVideoJogo;
		private Renderizador2D renderizador2D;
		private GerenciadorDispositivosEntrada gerenciadorDispositivosEntrada;
		private GerenciadorJogadores gerenciadorJogadores;

		private Texto textoTitulo;
		/// <summary>
		/// Reset in Initialize, so each visit to the screen restarts the 120-frame delay before
		/// input is accepted.
		/// </summary>
		private int frameAtual;

		public override void Initialize()
		{
			gerenciadorTelas = SystemsManager.Get<GerenciadorTelas>();
			spriteBatch = Servicos.Get<SpriteBatch>();
			gerenciadorVideoJogo = Servicos.Get<GerenciadorVideoJogo>();
			gerenciadorDispositivosEntrada = SystemsManager.Get<GerenciadorDispositivosEntrada>();
			renderizador2D = Servicos.Get<Renderizador2D>();
			gerenciadorJogadores = SystemsManager.Get<GerenciadorJogadores>();

			CriarTextosCreditos();
			textoTitulo = new Texto("Titulo", PosicaoOrigem.Centro, new Vector2(gerenciadorVideoJogo.CentroTela.X, 25), corTexto, "Créditos desta Versão");

			frameAtual = 0;
		}

		public override void Update(long frameJogo)
		{
			frameAtual++;
			// The delay keeps a key or button still held from the previous screen from leaving at
			// once.
			if (frameAtual > 120)
			{
				if (gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Enter) ||
					gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Escape) ||
					gerenciadorDispositivosEntrada.DispositivoTeclado.EntradaEstaPressionada(Keys.Space) ||
					gerenciadorJogadores.JogadorUm.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Start) ||
					gerenciadorJogadores.JogadorDois.GerenciadorControleJogador.ControleJogador.ComandosEstaoPressionados(Comando.Start))
				{
					gerenciadorTelas.TrocarTela("TelaZalvovo");
				}
			}
		}

		public override void Draw(long frameJogo)
		{
			spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, gerenciadorVideoJogo.MatrizProjecao);
			// In Deferred mode draws keep their call order, so the black rectangle must come first
			// to sit behind the texts.
			renderizador2D.DesenharRetangulo(new Rectangle(0, 0, gerenciadorVideoJogo.LarguraResolucaoNativa, gerenciadorVideoJogo.AlturaResolucaoNativa), corFundo);
			
			foreach (Texto texto in textosCreditos)
			{
				texto.Draw();
			}
			textoTitulo.Draw();

			spriteBatch.End();
		}

		private void CriarTextosCreditos()
		{
			for (int indiceCredito = 0; indiceCredito < creditos.Count; indiceCredito++)
			{
				string textoCredito = creditos[indiceCredito];
				// Example: index 2 lands at Y = 60 + 2 × 28 = 116, and the last entry (index 10)
				// lands at Y 340.
				Vector2 posicaoCredito = new Vector2(gerenciadorVideoJogo.CentroTela.X, AlturaInicioCreditos + (indiceCredito * DistanciaEntreCreditos));
				textosCreditos.Add(new Texto("Creditos", PosicaoOrigem.Centro, posicaoCredito, corTexto, textoCredito));
			}
		}
	}
}
