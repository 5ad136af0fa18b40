using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// Representa a Personagem virando de lado abaixada.
    /// </summary>
    public class EstadoVirandoAbaixada : EstadoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="EstadoVirandoAbaixada"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public EstadoVirandoAbaixada(Personagem personagem)
            : base(
                "VirandoAbaixada",
                "AbaixadaVira",
                personagem)
        {
        }

        /// <summary>
        /// Gera uma coleção de Ids das próximas possíveis ações do Estado.
        /// </summary>
        /// <returns>Coleção de ids das próximas possíveis  ações do Estado.</returns>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Unlike the standing list, this one leaves out Abaixar and adds LevantarAbaixada,
            // because the personagem is already crouched.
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
                "AndarFrente",
                "AndarTras",
                "LevantarAbaixada"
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
            // On the last frame the state hands off to Abaixada instead of correcting the side. On
            // every earlier frame CorrigirLado runs.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Abaixada", 1);
            }
            else
            {
                this.CorrigirLado(true);
            }
        }
    }
}
