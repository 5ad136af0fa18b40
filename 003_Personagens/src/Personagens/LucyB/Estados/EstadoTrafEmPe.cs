/*
 * Lucy's standing basic attack. On entry it fixes her facing, takes control and adds 10 Gana. Each
 * frame it plays a swing sound on one frame, advances physics, returns control at FrameControlavel
 * and goes to "Gingando" when the animation ends. Cancels from its window are free.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoTrafEmPe : EstadoPersonagem
    {
        public EstadoTrafEmPe(Personagem personagem) : base("TrafEmPe", "XTrafSolto", personagem)
        {
            CancelamentoGratis = true;
        }

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("TrafEmPe.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.LucyB.Int("TrafEmPe.UltimoFrameCancel");

        private int FrameSom => Constantes.LucyB.Int("TrafEmPe.FrameSom");

        private int FrameControlavel => Constantes.LucyB.Int("TrafEmPe.FrameControlavel");

        public override bool DeAtaque => true;

        /// <summary>
        /// Both ends are excluded, as in the other states. With first 3 and last 8, frames 4 to 7
        /// qualify.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// The follow-up list covers nearly every grounded option, including guards, crouch and
        /// walking. Most of these are reached once control returns.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "AndarFrente",
                "AndarTras"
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
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();

            personagem.AtualizarFisica();
            // After this frame EstaControlavel is true. The action checks that test for control
            // then pass, so any listed action can start before the animation finishes.
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
