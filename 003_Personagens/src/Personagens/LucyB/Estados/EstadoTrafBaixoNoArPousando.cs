using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem estar pousando após ter executado a ação "Traf baixo no ar".
    /// </summary>
    public class EstadoTrafBaixoNoArPousando : EstadoPersonagem
    {
        /// <summary>
        /// Frame of this animation at which control returns. It is compared with ==, so it must be
        /// a frame the animation reaches.
        /// </summary>
        private int FrameControlavel => Constantes.LucyB.Int("TrafBaixoNoArPousando.FrameControlavel");

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoTrafBaixoNoArPousando"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoTrafBaixoNoArPousando(Personagem personagem)
            : base(
                "TrafBaixoNoArPousando",
                "ArBotaoBaixoCompleta",
                personagem)
        {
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
                "AndarTras",
            };
        }

        /// <summary>
        /// Representa algo a ser realizado ao inicializar o estado.
        /// </summary>
        protected override void OnInicializar()
        {
            // This state never calls AtualizarFisica, so no physics step runs while it is active.
            // EstaNoChao is left as the previous state set it.
            this.personagem.EstaControlavel = false;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // Until this frame, the personagem is not controllable.
            if (frameAtual == this.FrameControlavel)
            {
                this.personagem.EstaControlavel = true;
            }

            if (this.AnimacaoChegouAoFim())
            {
                // When the animation ends, the state returns to Gingando.
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
