/*
 * Pairs a player index with that player's controller manager and a win counter. Update only passes
 * the game frame number on to the controller manager, so the player's input advances only when
 * Update is called.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine.ManuseioEntrada.Controles;

namespace Zalvovo.TrafMinimal
{
    public class Jogador
    {
        public PlayerIndex IndiceJogador { get; private set; }
        public GerenciadorControleJogador GerenciadorControleJogador { get; private set; }

        public int TotalVitorias { get; set; }

        public Jogador(PlayerIndex indiceJogador, GerenciadorControleJogador gerenciadorControleJogador)
        {
            IndiceJogador = indiceJogador;
            GerenciadorControleJogador = gerenciadorControleJogador;
        }

        public void Update(long frameJogo)
        {
            GerenciadorControleJogador.Update(frameJogo);
        }
    }
}
