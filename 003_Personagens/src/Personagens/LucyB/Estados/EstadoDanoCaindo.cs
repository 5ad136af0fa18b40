/*
 * Knocked-down landing state. Entry pins the character to floor height with zeroed physics, marks
 * it grounded and uncontrollable, adds a Pouso spark and plays one of three fall sounds. Update
 * then either runs the death path or returns control and hands over to "Levantando".
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados {

    public class EstadoDanoCaindo : EstadoPersonagem {

        #region Construtores

        public EstadoDanoCaindo(Personagem personagem) : base("DanoCaindo", "DanoCaindo", personagem) {
            // nenhum
        }

        #endregion

        #region Métodos

        /// <summary>
        /// These getting-up options can only be used once control comes back at frame 27.
        /// </summary>
        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> { "LevantarTrafTras", "LevantarTrafFrente" };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = false;
            this.personagem.EstaNoChao = true;
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            // Y is forced to AlturaChao so the character rests exactly on the floor regardless of
            // how far it fell past it.
            this.personagem.Posicao = new Vector2(this.personagem.Posicao.X, this.cenario.AlturaChao);

            this.telaLuta.InserirSpark(new Pouso(this.personagem), PosicaoNaCamada.Frente);

            // Next(3) yields 0, 1 or 2, so each of the three sounds is equally likely.
            int tipoSom = Servicos.Get<Random>().Next(3);
            if ( tipoSom == 0 ) {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 1").Play();
            }
            else if ( tipoSom == 1 ) {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo 2").Play();
            }
            else {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Corpo Caindo(alternativo)").Play();
            }
        }

        public override void Update(int frameAtual) {
            // At zero or less Vida the method returns before the get-up checks, so the character
            // stays down and EstaMorto is set on frame 60.
            if ( this.personagem.Vida <= 0 ) {
                if ( frameAtual == 60 ) {
                    this.personagem.EstaMorto = true;
                }
                return;
            }

            if ( frameAtual == 27 ) {
                this.personagem.EstaControlavel = true;
            }

            // Control returns 11 frames before the switch to "Levantando", opening the window for
            // the getting-up actions.
            if ( frameAtual == 38 ) {
                this.personagem.ControladorEstados.TrocarEstado("Levantando", 1);
            }
        }

        #endregion
    }
}
