/*
 * Hit reaction that lets the player try to recover: TentandoRecuperar opens an eight-frame window,
 * and each frame Update counts it down and advances physics. With a recovery pending, touching a
 * wall after frame 20 leads to RecuperandoParede and landing to RecuperandoChao; without one,
 * landing leads to DanoCaindo.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDano02
        : EstadoPersonagem
    {
        private int contadorParaRecuperar;

        private bool tentouRecuperar;

        public EstadoDano02(Personagem personagem)
            : base("Dano02", "Dano02", personagem)
        {
        }

        public void TentandoRecuperar()
        {
            // Repeat requests are ignored while one is pending or the counter is still running.
            if (tentouRecuperar || contadorParaRecuperar > 0)
                return;

            tentouRecuperar = true;
            contadorParaRecuperar = 8;
        }

        #region Privados

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Recuperar"
            };
        }

        protected override void OnInicializar()
        {
            contadorParaRecuperar = 0;
            tentouRecuperar = false;
            personagem.EstaControlavel = false;
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                personagem.EstaNoChao = false;
            }
            // If grounded with positive vertical speed and acceleration, both are zeroed so the
            // character stays at floor height.
            if (personagem.EstaNoChao
                && personagem.Velocidade.Y > 0
                && personagem.Aceleracao.Y > 0)
            {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
            }
        }
        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            if (contadorParaRecuperar > 0)
            {
                contadorParaRecuperar--;
                // The attempt lapses at counter 2: from 8 the pending flag clears after six
                // decrements, and the last two frames still block a new request.
                if (contadorParaRecuperar == 2)
                {
                    tentouRecuperar = false;
                }
            }
            personagem.AtualizarFisica();
            if (tentouRecuperar 
                && frameAtual > 20
                && (personagem.Posicao.X >= cenario.XParedeDireita
                    || personagem.Posicao.X <= cenario.XParedeEsquerda))
            {
                personagem.ControladorEstados.TrocarEstado("RecuperandoParede");
                return;
            }
            // frameAtual below 2 keeps the state alive on its first frames even when already at
            // floor height.
            if (personagem.Posicao.Y < cenario.AlturaChao || frameAtual < 2)
            {
                return;
            }
            personagem.ControladorEstados.TrocarEstado(tentouRecuperar ? "RecuperandoChao" : "DanoCaindo");
        }

        #endregion
    }
}
