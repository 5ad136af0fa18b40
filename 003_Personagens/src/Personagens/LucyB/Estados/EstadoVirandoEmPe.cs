using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa o estado de a Personagem ter acabado de virar de lado em pé.
    /// </summary>
    public class EstadoVirandoEmPe : EstadoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoVirandoEmPe"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoVirandoEmPe(Personagem personagem)
            : base(
                "VirandoEmPe",
                "Virando",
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
            // Control is on from the first frame, so any listed action can interrupt the turn.
            this.personagem.EstaControlavel = true;
            this.personagem.EstaNoChao = true;
        }

        /// <summary>
        /// Chamado a cada frame enquanto o Estado está ativo.
        /// </summary>
        /// <param name="frameAtual">O frame Atual.</param>
        public override void Update(int frameAtual)
        {
            // On the last frame the state hands off to Gingando instead of correcting the side. On
            // every earlier frame CorrigirLado runs, so a further side change is picked up
            // mid-turn.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
            else
            {
                this.CorrigirLado(true);
            }
        }
    }
}
