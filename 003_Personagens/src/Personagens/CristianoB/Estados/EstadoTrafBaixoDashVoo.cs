/*
 * Runs the airborne downward dash attack. Each frame it advances the physics, switches on gravity
 * at a set frame, and moves to the landing state once the character reaches the floor. Timing and
 * gravity are read from the character's constants on every access.
 */
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Telas;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Cenarios;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoTrafBaixoDashVoo : EstadoPersonagem
    {
        private float Gravidade
        {
            get { return Constantes.CristianoB.Float("TrafBaixoDashVoo.Gravidade"); }
        }

        private int PrimeiroFrameCancel
        {
            get { return Constantes.CristianoB.Int("TrafBaixoDashVoo.PrimeiroFrameCancel"); }
        }

        private int FrameCair
        {
            get { return Constantes.CristianoB.Int("TrafBaixoDashVoo.FrameCair"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }
        
        public EstadoTrafBaixoDashVoo(Personagem personagem) : base("TrafBaixoDashVoo", "VooDashTrafBaixo", personagem) { }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Cancelling is allowed only after the first cancel frame, never on it.
            return frame > PrimeiroFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "IniciarVoo", "TrafNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Before this frame the vertical acceleration is left as it came in; from here on it
            // is replaced by Gravidade and the horizontal component is kept.
            if (frameAtual == FrameCair)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                personagem.Aceleracao = new Vector2(personagem.Aceleracao.X, Gravidade);
            }

            personagem.AtualizarFisica();

            // The check runs after the physics step, so the landing switch happens in the same
            // frame the character reaches or passes the floor height.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando", 1); //1 - no mesmo frame
            }
        }
    }
}
