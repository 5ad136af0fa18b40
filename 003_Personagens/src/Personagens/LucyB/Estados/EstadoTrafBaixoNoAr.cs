/*
 * Lucy's downward air attack. It adds 10 Gana and takes control on entry. It does nothing until
 * FrameImpulso, then applies a vertical impulse and gravity and plays two sounds. On landing it
 * zeroes motion, snaps to the floor and moves to its own landing state with a spark and a landing
 * sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafBaixoNoAr : EstadoPersonagem
    {
        public EstadoTrafBaixoNoAr(Personagem personagem) : base("TrafBaixoNoAr", "ArBotaoBaixo", personagem) { }

        private float ImpulsoVertical => Constantes.LucyB.Float("TrafBaixoNoAr.ImpulsoVertical");

        private float Gravidade => Constantes.LucyB.Float("TrafBaixoNoAr.Gravidade");

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("TrafBaixoNoAr.PrimeiroFrameCancel");

        private int FrameImpulso => Constantes.LucyB.Int("TrafBaixoNoAr.FrameImpulso");

        public override bool DeAtaque => true;

        /// <summary>
        /// The window has no upper bound. Every frame after PrimeiroFrameCancel can cancel, but
        /// only into the listed aerial moves.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial1NoAr",
                "TrafFrenteNoAr",
                "TrafTrasNoAr",
                "TrafNoAr"
            };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("001", 2),
                new FalaEstado("002", 2),
                new FalaEstado("003", 2),
                new FalaEstado("004", 2)
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            // Before the impulse frame, AtualizarFisica is not called, so her position stays fixed
            // for those frames.
            if (frameAtual < FrameImpulso)
                return;

            if (frameAtual == FrameImpulso)
            {
                // Horizontal speed is zeroed and the only motion comes from ImpulsoVertical and
                // Gravidade.
                personagem.AplicarFisica(0, ImpulsoVertical, 0, 0, 0, Gravidade, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            personagem.AtualizarFisica();

            // The fall can carry Y past the floor within one update. For example, with the floor
            // at 500 and Y at 507, the snap below puts her back at 500 before the state changes.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.EstaNoChao = true;
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                personagem.Posicao = new Vector2(personagem.Posicao.X, cenario.AlturaChao);
                // The state switch comes after the grounded flag and the zeroed physics, so the
                // landing state starts from a still, grounded character.
                personagem.ControladorEstados.TrocarEstado("TrafBaixoNoArPousando");
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
