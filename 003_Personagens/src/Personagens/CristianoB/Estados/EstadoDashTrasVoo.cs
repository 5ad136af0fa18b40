/*
 * Backward dash while flying: entry sets a horizontal impulse and friction while keeping vertical
 * motion. Each frame it counts flight time, applies the gentle-descent rules under the Voando
 * keys, and lands on reaching the floor. When the dash animation ends it resumes Voando if
 * TrafEstaSegurado, or else enters PararVoo with the steep gravity.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDashTrasVoo :
        EstadoPersonagem
    {
        /// <summary>
        /// Typed view of the owner for the flight counters; it is null if the owner is not a
        /// PersonagemCristianoB, and Update then throws.
        /// </summary>
        private readonly PersonagemCristianoB cristiano;

        #region Variaveis

        private float Atrito
        {
            get { return Constantes.CristianoB.Float("DashTrasVoo.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("DashTrasVoo.ImpulsoHorizontal"); }
        }

        private float GravidadeDescida
        {
            get { return Constantes.CristianoB.Float("Voando.GravidadeBrusca"); }
        }

        private float GravidadeSuave
        {
            get { return Constantes.CristianoB.Float("Voando.GravidadeSuave"); }
        }

        private float VelocidadeMaximaQuedaSuave
        {
            get { return Constantes.CristianoB.Float("Voando.VelocidadeMaximaQuedaSuave"); }
        }

        private float FramesAteComecarDescerSuave
        {
            get { return Constantes.CristianoB.Float("Voando.FramesAteComecarDescerSuave"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.CristianoB.Int("DashTrasVoo.FrameControlavel"); }
        }

        #endregion

        public EstadoDashTrasVoo(Personagem personagem)
            : base("DashTrasVoo", "VooDashTras", personagem)
        {
            cristiano = personagem as PersonagemCristianoB;
        }

        #region Privados

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "TrafFrenteDashVooParedeEsquerda",
                "TrafFrenteDashVooParedeDireita",
                "TrafBaixoDashVoo",
                "TrafFrenteDashVoo"
            };
        }
                
        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Vertical speed and acceleration are passed through unchanged, so the dash keeps the
            // current rise or fall.
            personagem.AplicarFisica(ImpulsoHorizontal, personagem.Velocidade.Y, Atrito, 0, 0, personagem.Aceleracao.Y);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }
        #endregion

        #region Interface

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            // Counted before the end-of-animation check, so the frame on which the dash ends also
            // counts.
            cristiano.FramesSeMantemVoando++;
            if (AnimacaoChegouAoFim())
            {
                // Holding Traf resets FramesSoltouTraf and resumes flight; releasing it switches
                // to PararVoo, with the steep gravity set after TrocarEstado returns.
                if (TrafEstaSegurado())
                {
                    ((PersonagemCristianoB)personagem).FramesSoltouTraf = 0;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
                    personagem.ControladorEstados.TrocarEstado("Voando");
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("PararVoo");
                    personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
                }
                return;
            }

            personagem.AtualizarFisica();
            // Gentle gravity is switched on only once flight time reaches
            // FramesAteComecarDescerSuave and vertical acceleration is zero, so an existing
            // gravity is not overridden.
            if (cristiano.FramesSeMantemVoando >= FramesAteComecarDescerSuave
                && personagem.Aceleracao.Y == 0)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeSuave);
            }
            // While FramesSoltouTraf is 0 the fall is capped: with a cap of 2 and speed 2.3, speed
            // becomes 2 with no acceleration, and the gentle-gravity check turns it back on the
            // next frame, so the fall settles at the cap.
            if (personagem.Velocidade.Y >= VelocidadeMaximaQuedaSuave
                && cristiano.FramesSoltouTraf == 0)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, 0);
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, VelocidadeMaximaQuedaSuave);
            }

            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("PousarVoo");
            }
        } 

        #endregion
    }
}
