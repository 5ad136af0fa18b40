/*
 * Air attack that halts the character, then pushes it horizontally, and when it ends either
 * continues into flight or falls. Entry removes control, sets friction and adds 10 Gana. Updates
 * play a sound, zero physics on FramePararNoAr, apply the impulse on FrameImpulso and otherwise
 * advance physics while checking for ground contact. At the end of the animation, if
 * TrafEstaSegurado() is true the state goes to "Voando"; otherwise gravity becomes
 * GravidadeDescida and it goes to "PararVoo".
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafFrenteNoAr : EstadoPersonagem
    {
        public EstadoTrafFrenteNoAr(Personagem personagem)
            : base("TrafFrenteNoAr", "XArTrafFrenteSolto", personagem) { }

        private float AtritoHorizontalInicio { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.AtritoHorizontalInicio"); } }
        private float AtritoVerticalInicio { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.AtritoVerticalInicio"); } }
        private int FramePararNoAr { get { return Constantes.CristianoB.Int("TrafFrenteNoAr.FramePararNoAr"); } }
        private int FrameImpulso { get { return Constantes.CristianoB.Int("TrafFrenteNoAr.FrameImpulso"); } }
        private float ImpulsoHorizontal { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.ImpulsoHorizontal"); } }
        private float AtritoHorizontalSubida { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.AtritoHorizontalSubida"); } }
        private float GravidadeDescida { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.GravidadeDescida"); } }
        private float GravidadeCancelamento { get { return Constantes.CristianoB.Float("TrafFrenteNoAr.GravidadeCancelamento"); } }
        private int PrimeiroFrameCancel { get { return Constantes.CristianoB.Int("TrafFrenteNoAr.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return Constantes.CristianoB.Int("TrafFrenteNoAr.UltimoFrameCancel"); } }
        private int FrameSom { get { return Constantes.CristianoB.Int("TrafFrenteNoAr.FrameSom"); } }

        public override bool DeAtaque { get { return true; } }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // The window is exclusive at both ends; with 3 and 9, frames 4 through 8 allow a
            // cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            ICollection<string> idsProximasAcoesPossiveis = new List<string>();
            idsProximasAcoesPossiveis.Add("Especial1NoAr");
            idsProximasAcoesPossiveis.Add("TrafBaixoNoAr");
            idsProximasAcoesPossiveis.Add("TrafTrasNoAr");
            idsProximasAcoesPossiveis.Add("TrafNoAr");
            return idsProximasAcoesPossiveis;
        }

        public override void Finalizar()
        {
            // Vertical acceleration differs from GravidadeDescida when the state is left other
            // than by the "PararVoo" path, for example when cancelled into an air action. Gravity
            // then becomes GravidadeCancelamento. Once grounded, acceleration is left alone.
            if ((personagem.Aceleracao.Y != GravidadeDescida) && !personagem.EstaNoChao)
            {
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeCancelamento);
            }
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Atrito = new Vector2(AtritoHorizontalInicio, AtritoVerticalInicio);
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            // If FramePararNoAr equals FrameImpulso, the stop runs first and the impulse is
            // applied afterwards.
            if (frameAtual == FramePararNoAr)
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
            if (frameAtual == FrameImpulso)
                personagem.AplicarFisica(ImpulsoHorizontal, 0f, AtritoHorizontalSubida, 0f, 0f, 0f, true);

            if (AnimacaoChegouAoFim())
            {
                // The flight counters on the character are reset before switching, so flight
                // starts from zero.
                if (TrafEstaSegurado())
                {
                    (personagem as PersonagemCristianoB).FramesSeMantemVoando = 0;
                    (personagem as PersonagemCristianoB).FramesSoltouTraf = 0;
                    Zalvovo.Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();
                    personagem.ControladorEstados.TrocarEstado("Voando", 1);
                    // The resulting state id is checked because the switch may end up in "Voando"
                    // or "VirandoVoo". Vertical speed and all acceleration are cleared only in
                    // those two cases.
                    if (personagem.ControladorEstados.EstadoAtual.Id == "Voando" || personagem.ControladorEstados.EstadoAtual.Id == "VirandoVoo")
                    {
                        personagem.Velocidade = new Vector2(personagem.Velocidade.X, 0);
                        personagem.Aceleracao = Vector2.Zero;
                    }
                }
                else
                {
                    // Because GravidadeDescida is set first, the comparison in Finalizar matches
                    // and does not overwrite it with GravidadeCancelamento.
                    personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, GravidadeDescida);
                    personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                }
            }
            else
            {
                // Physics is skipped on the final frame. Reaching AlturaChao earlier switches to
                // "Pousando" with a landing spark and sound, cutting the attack short.
                personagem.AtualizarFisica();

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
