/*
 * Backward standing attack. On entry it calls CorrigirLado, removes control and adds 10 Gana.
 * Update runs physics, plays a swish at FrameSom, restores control at FrameControlavel and
 * switches to Gingando when the animation ends.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;

    using Zalvovo.Engine;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;

    public class EstadoTrafTrasEmPe : EstadoPersonagem
    {
        public EstadoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "BotaoTras", personagem)
        {
        }

        public override bool DeAtaque => true;

        private int PrimeiroFrameCancel => Constantes.Lucy.Int("TrafTrasEmPe.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.Lucy.Int("TrafTrasEmPe.UltimoFrameCancel");

        private int FrameSom => Constantes.Lucy.Int("TrafTrasEmPe.FrameSom");

        private int FrameControlavel => Constantes.Lucy.Int("TrafTrasEmPe.FrameControlavel");

        /// <summary>
        /// Exclusive bounds: only frames strictly between PrimeiroFrameCancel and UltimoFrameCancel
        /// allow a cancel.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Besides attacks, dashes and jumps, this list also holds grab, block, crouch and walk
            // ids.
            return new List<string>
                       {
                           "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente",
                           "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe",
                           "TrafEmPe", "PrepararPuloTras", "PrepararPuloFrente", "PrepararPuloReto", "DefenderAbaixada",
                           "DefenderEmPe", "Abaixar", "AndarFrente", "AndarTras"
                       };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            // Four voice lines handed to the base state through GerarFalasEstado.
            return new List<FalaEstado>
                       {
                           new FalaEstado("001", 2), new FalaEstado("002", 2), new FalaEstado("003", 2),
                           new FalaEstado("004", 2)
                       };
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);

            this.personagem.EstaControlavel = false;
            // Gana grows by 10 on every use, whether or not the attack hits.
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();

            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            if (frameAtual == this.FrameControlavel)
            {
                // From FrameControlavel the character is controllable while this state still
                // plays. The switch to Gingando below still waits for the animation to end.
                this.personagem.EstaControlavel = true;
            }

            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
