using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar realizando a ação "Levantar Traf Frente".
    /// </summary>
    public class EstadoLevantarTrafFrente : EstadoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoLevantarTrafFrente"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoLevantarTrafFrente(Personagem personagem)
            : base(
                "LevantarTrafFrente",
                "CaidaAtacaFrente",
                personagem)
        {
        }

        /// <summary>
        /// Atrito and ImpulsoHorizontal are applied together at FrameImpulso. The other values are
        /// frame numbers in this animation.
        /// </summary>
        private float Atrito => Constantes.LucyB.Float("LevantarTrafFrente.Atrito");
        private float ImpulsoHorizontal => Constantes.LucyB.Float("LevantarTrafFrente.ImpulsoHorizontal");
        private int PrimeiroFrameCancel => Constantes.LucyB.Int("LevantarTrafFrente.PrimeiroFrameCancel");
        private int UltimoFrameCancel => Constantes.LucyB.Int("LevantarTrafFrente.UltimoFrameCancel");
        private int FrameImpulso => Constantes.LucyB.Int("LevantarTrafFrente.FrameImpulso");
        private int FrameControlavel => Constantes.LucyB.Int("LevantarTrafFrente.FrameControlavel");

        /// <summary>
        /// Retorna se a Player pode cancelar a animação em determinado frame.
        /// </summary>
        /// <param name="frame">O frame.</param>
        /// <returns>True se a Player pode cancelar a animação em determinado frame, False, caso contrário.</returns>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With PrimeiroFrameCancel 3 and UltimoFrameCancel 7,
            // frames 4 to 6 can cancel.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // The standing action list, with LucyB's DefenderAbaixada spelling.
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararDashFrente",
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

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
            // The state starts on the ground, so EstaNoChao is set here rather than by a landing
            // check.
            this.personagem.EstaNoChao = true;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // The dash impulse and its sound fire only on the exact frame FrameImpulso. If the
            // animation never reaches that frame, there is no impulse.
            if (frameAtual == this.FrameImpulso)
            {
                this.personagem.AplicarFisica(this.ImpulsoHorizontal, 0, this.Atrito, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }

            // Physics step on every frame, so the impulse decays under Atrito until the animation
            // ends.
            this.personagem.AtualizarFisica();

            // Compared with ==, so FrameControlavel must be a frame the animation reaches.
            // Otherwise control stays off until the next state.
            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            // When the animation ends, the state returns to Gingando.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
