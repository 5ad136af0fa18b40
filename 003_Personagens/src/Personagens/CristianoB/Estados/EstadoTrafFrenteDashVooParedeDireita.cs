/*
 * Attack state for an air dash. On entry the character loses control, its physics is cleared, it
 * is turned to face left and it gains 10 Gana. Before the animation ends, each frame advances
 * physics and lands the character if it reaches the floor. A configured frame applies an impulse
 * and a later one sets friction. At the end the character goes on flying if traf is held, or stops
 * flying under the end gravity otherwise. Its air follow-ups can cancel it only inside a
 * configured frame window.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Personagens.CristianoB;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafFrenteDashVooParedeDireita : EstadoPersonagem
    {
        public EstadoTrafFrenteDashVooParedeDireita(Personagem personagem) : base("TrafFrenteDashVooParedeDireita", "XTrafArFrenteCanto", personagem)
        {
        }
        #region Constantes
        int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeDireita.FrameImpulso"); }
        }
        float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeDireita.ImpulsoHorizontal"); }
        }
        float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeDireita.ImpulsoVertical"); }
        }
        int FrameAtrito
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeDireita.FrameAtrito"); }
        }
        float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeDireita.AtritoHorizontal"); }
        }
        float AtritoVertical
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeDireita.AtritoVertical"); }
        }
        float GravidadeFim
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeDireita.GravidadeFim"); }
        }
        int PrimeiroFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeDireita.PrimeiroFrameCancel"); }
        }
        int UltimoFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeDireita.UltimoFrameCancel"); }
        }
        #endregion

        public override bool DeAtaque { get { return true; } }

        /// <summary>
        /// Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 10, only
        /// frames 6 to 9 can cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The air actions that may follow this state during the cancel window.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafTrasNoAr", "TrafFrenteNoAr", "TrafNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Motion from before the dash is cleared, and facing is forced left no matter which
            // side the character faced before.
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            personagem.ViradoParaDireita = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // The impulse is applied once, on exactly FrameImpulso; earlier frames run with the
            // cleared physics from OnInicializar.
            if (frameAtual == FrameImpulso)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();

                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, 0, true);
            }

            // Friction is set once and stays until the end branch: PararVoo clears it, while the
            // Voando path leaves it in place.
            if (frameAtual == FrameAtrito)
            {
                personagem.Atrito = new Vector2(AtritoHorizontal, AtritoVertical);
            }

            if (AnimacaoChegouAoFim())
            {
                var cristianoB = personagem as PersonagemCristianoB;
                // Holding traf at the end resets both flight counters on the character before it
                // enters Voando.
                if (TrafEstaSegurado())
                {
                    cristianoB.FramesSeMantemVoando = 0;
                    cristianoB.FramesSoltouTraf = 0;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();

                    personagem.ControladorEstados.TrocarEstado("Voando", 1);

                    // Physics is cleared only if the state after the switch is Voando or
                    // VirandoVoo; if the switch left any other state, the dash's motion is kept.
                    if (personagem.ControladorEstados.EstadoAtual.Id == "Voando" || personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo")
                    {
                        personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                    }
                }
                else
                {
                    // When traf is not held, horizontal acceleration is kept, vertical
                    // acceleration becomes GravidadeFim and friction is removed before PararVoo.
                    personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeFim);
                    personagem.Atrito = Vector2.Zero;
                    personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                }
            }
            else
            {
                // Physics advances only on frames before the animation ends, and the landing check
                // uses the position just updated.
                personagem.AtualizarFisica();

                // Y grows downward, so reaching or passing AlturaChao (720 in SalaBolo) counts as
                // touching the floor. The state then switches to Pousando with a landing spark and
                // sound.
                if (personagem.Posicao.Y >= cenario.AlturaChao)
                {
                    personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                    telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
                }
            }
        }
    }
}
