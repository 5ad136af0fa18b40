/*
 * Traf move used during a forward flying dash, facing right with the wall variant named for the
 * left side. On entry it removes control, zeroes all motion, faces right and adds 10 Gana. It
 * launches with a sound at FrameImpulso and applies friction at FrameAtrito. At animation end it
 * goes back to Voando if traf is held, or drops into PararVoo with end gravity if not. Until then
 * it integrates physics and lands on reaching the floor.
 */
using System.Collections.Generic;

using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafFrenteDashVooParedeEsquerda : EstadoPersonagem
    {
	 	public EstadoTrafFrenteDashVooParedeEsquerda(Personagem personagem) : base ("TrafFrenteDashVooParedeEsquerda", "XTrafArFrenteCanto", personagem)	
        {
        }

        #region Constantes

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeEsquerda.FrameImpulso"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeEsquerda.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeEsquerda.ImpulsoVertical"); }
        }

        private int FrameAtrito
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeEsquerda.FrameAtrito"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeEsquerda.AtritoHorizontal"); }
        }

        private float AtritoVertical
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeEsquerda.AtritoVertical"); }
        }

        private float GravidadeFim
        {
            get { return Constantes.CristianoB.Float("TrafFrenteDashVooParedeEsquerda.GravidadeFim"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeEsquerda.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafFrenteDashVooParedeEsquerda.UltimoFrameCancel"); }
        }

        public override bool DeAtaque { get { return true; } }

        #endregion Constantes

        /// <summary>
        /// Both bounds are exclusive: with PrimeiroFrameCancel 5 and UltimoFrameCancel 9, only
        /// frames 6, 7 and 8 can be cancelled.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The air actions this state can be cancelled into, given inside the window above.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial1NoAr",
                "TrafBaixoNoAr",
                "TrafTrasNoAr",
                "TrafFrenteNoAr",
                "TrafNoAr"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            // Facing is forced right whatever it was before entry.
            personagem.ViradoParaDireita = true;

            // Gana is raised once per entry, on top of its current value.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameImpulso)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, 0, 0, 0, 0, true);
            }

            // Only friction is replaced here; the impulse velocity from FrameImpulso keeps
            // decaying under it from this frame on.
            if (frameAtual == FrameAtrito)
                personagem.Atrito = new Microsoft.Xna.Framework.Vector2(AtritoHorizontal, AtritoVertical);
            
            if (AnimacaoChegouAoFim())
            {
                // Both flight counters are zeroed before Voando starts, so its soft-gravity and
                // fall-speed logic begin from scratch.
                if (TrafEstaSegurado())
                {
                    ((personagem as PersonagemCristianoB)).FramesSeMantemVoando = 0;
                    ((personagem as PersonagemCristianoB)).FramesSoltouTraf = 0;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();

                    personagem.ControladorEstados.TrocarEstado("Voando", 1);

                    // TrocarEstado has already run Voando's first frame, which may have moved to
                    // another state. Motion is zeroed only if the result is Voando or VirandoVoo.
                    if(personagem.ControladorEstados.EstadoAtual.Id == "Voando" || personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo")
                        personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                }
                else
                {
                    // Gravity and friction are set before the switch, so PararVoo's Inicializar
                    // and its first frame already run with them.
                    personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, GravidadeFim);
                    personagem.Atrito = Microsoft.Xna.Framework.Vector2.Zero;
                    personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                }
            }
            else
            {
                // Physics and the floor check run only while the animation is playing; the final
                // frame goes straight to the branch above.
                personagem.AtualizarFisica();

                // Landing switches to Pousando first and then adds the spark and sound. Control is
                // not restored in this class on any path.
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
