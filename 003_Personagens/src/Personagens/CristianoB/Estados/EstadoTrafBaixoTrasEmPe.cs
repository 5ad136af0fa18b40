using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar realizando a ação "Traf baixo trás em pé".
    /// </summary>
    public class EstadoTrafBaixoTrasEmPe : EstadoPersonagem
    {
        /// <summary>
        /// Cancel window bounds. PodeCancelarNesteFrame treats both as exclusive.
        /// </summary>
        private int PrimeiroFrameCancel => Constantes.CristianoB.Int("TrafBaixoTrasEmPe.PrimeiroFrameCancel");
        private int UltimoFrameCancel => Constantes.CristianoB.Int("TrafBaixoTrasEmPe.UltimoFrameCancel");
        private int FrameSom => Constantes.CristianoB.Int("TrafBaixoTrasEmPe.FrameSom");

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoTrafBaixoTrasEmPe"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoTrafBaixoTrasEmPe(Personagem personagem)
            : base(
                "TrafBaixoTrasEmPe",
                "TrafDiagonal",
                personagem)
        {
            // Set in the constructor, so CancelamentoGratis holds for every use of this instance.
            this.CancelamentoGratis = true;
        }

        /// <summary>
        /// Obtém um valor se o Estado está em ataque.
        /// </summary>
        public override bool DeAtaque => true;

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // TrafEmPe is the only action that can follow.
            return new List<string> { "TrafEmPe" };
        }

        /// <summary>
        /// Retorna se a Player pode cancelar a animação em determinado frame.
        /// </summary>
        /// <param name="frame">O frame.</param>
        /// <returns>True se a Player pode cancelar a animação em determinado frame, False, caso contrário.</returns>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With PrimeiroFrameCancel 3 and UltimoFrameCancel 7,
            // frames 4 to 6 can cancel. If UltimoFrameCancel is at most PrimeiroFrameCancel + 1,
            // no frame can cancel.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;
            // Gana rises by 10 each time this state starts, whether or not the attack lands.
            this.personagem.Gana += 10;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            this.personagem.AtualizarFisica();

            if (this.AnimacaoChegouAoFim())
            {
                // The move ends crouched, so the next state is Abaixado, not Gingando.
                this.personagem.ControladorEstados.TrocarEstado("Abaixado", 1);
            }
        }
    }
}
