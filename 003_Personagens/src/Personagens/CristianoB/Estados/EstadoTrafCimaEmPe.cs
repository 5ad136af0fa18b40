/*
 * Runs an upward attack that begins on the ground, can be turned into a feint, and otherwise
 * launches the character into the air. Update samples the input at FrameFinta, chooses feint or
 * launch at FrameImpulso, swaps to descent gravity at the peak, and at the end of the animation
 * goes to flight or to stopping flight. Finalizar softens the jump when the state is left early.
 * Every tuning value is read from the character's constants each time it is used.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Cenarios;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafCimaEmPe : EstadoPersonagem
    {
        /// <summary>
        /// Set only at FrameFinta and read at FrameImpulso, so FrameFinta must come no later than
        /// FrameImpulso for the feint to work.
        /// </summary>
        private bool finta;

        private float GravidadeSubida
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.GravidadeSubida"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.ImpulsoVertical"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.ImpulsoHorizontal"); }
        }

        private float AtritoHorizontal
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.AtritoHorizontal"); }
        }

        private float GravidadeDescida
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.GravidadeDescida"); }
        }

        private float GravidadeCancelamento
        {
            get { return Constantes.CristianoB.Float("TrafCimaEmPe.GravidadeCancelamento"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafCimaEmPe.PrimeiroFrameCancel"); }
        }

        private int UltimoFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafCimaEmPe.UltimoFrameCancel"); }
        }

        private int FrameFinta
        {
            get { return Constantes.CristianoB.Int("TrafCimaEmPe.FrameFinta"); }
        }

        private int FrameImpulso
        {
            get { return Constantes.CristianoB.Int("TrafCimaEmPe.FrameImpulso"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }
        
        public EstadoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "XTrafCimaComeco", personagem) { }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both ends of the window are excluded: with values 5 and 10, only frames 6 to 9 can
            // cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Both ground and air follow-ups are listed because the state spends time in both
            // places.
            return new List<string> { "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente", "TrafBaixoEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        public override void Finalizar()
        {
            // Leaving while airborne and before descent gravity was set swaps in
            // GravidadeCancelamento instead.
            if (personagem.Aceleracao.Y != GravidadeDescida && !personagem.EstaNoChao)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeCancelamento);
            }

            // Y grows downward here (the floor is a larger Y), so a negative value means rising;
            // halving it, for example from -8 to -4, shortens the jump that was cut off.
            if(personagem.Velocidade.Y < 0f)
            {
                personagem.Velocidade = new Vector2(personagem.Velocidade.X, personagem.Velocidade.Y / 2f);
            } 
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameFinta)
            {
                // Holding down at this exact frame is what turns the move into a feint.
                finta = GetDirecionalVerticalSegurado() == DirecionalSegurado.Baixo;

            }

            if (frameAtual == FrameImpulso)
            {
                if(finta)
                {
                    // The return skips the launch and the physics step for this frame.
                    personagem.ControladorEstados.TrocarEstado("CancelarTrafCimaEmPe", 1); //1 - no mesmo frame
                    return;
                }

                personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("XTrafCima");
                personagem.EstaNoChao = false;
                // Ascent values are set here, together with the friction that the peak check below
                // looks for.
                personagem.AplicarFisica(ImpulsoHorizontal, ImpulsoVertical, AtritoHorizontal, 0, 0, GravidadeSubida);
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
                telaLuta.InserirSpark(new Dash(personagem.Posicao, !personagem.ViradoParaDireita), PosicaoNaCamada.Frente);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // Once the vertical speed stops being negative the peak is reached; the Atrito.X test
            // limits this swap to while the ascent friction from FrameImpulso is still in place.
            if (personagem.Velocidade.Y >= 0f && personagem.Atrito.X == AtritoHorizontal)
            {
                personagem.AplicarFisica(1, 0, 0, 0, 0, GravidadeDescida);
            }

            if (AnimacaoChegouAoFim())
            {
                // The two flight counters are reset before the switch, and the cast assumes the
                // character is a PersonagemCristianoB.
                if (TrafEstaSegurado())
                {
                    (personagem as PersonagemCristianoB).FramesSeMantemVoando = 0;
                    (personagem as PersonagemCristianoB).FramesSoltouTraf = 0;

                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
                    personagem.ControladorEstados.TrocarEstado("Voando", 1);

                    // The switch may end in a state other than Voando or VirandoVoo; in that case
                    // no physics call is made here.
                    if(personagem.ControladorEstados.EstadoAtual.Id == "Voando" || personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo")
                    {
                        personagem.AplicarFisica();
                        return;
                    }
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                }
            }
            else
            {
                // On the frame the animation ends the physics step is not run here; it runs only
                // on the frames before.
                personagem.AtualizarFisica();
            }
        }

        protected override void OnDefendendo()
        {
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Parry 1").Play();
            // A parry during this move sets the character's feint frame count to 16.
            personagem.FramesFinta = 16;
        }
    }
}
