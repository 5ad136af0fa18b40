using System;
using Zalvovo.Ecs;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    /// <summary>
    /// Representa a ação "Agarrar".
    /// </summary>
    public class AcaoAgarrar : AcaoPersonagem
    {
        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="AcaoAgarrar"/>.
        /// </summary>
        /// <param name="personagem">A Personagem.</param>
        public AcaoAgarrar(Personagem personagem)
            : base(
                "Agarrar",
                "AgarraoComeco",
                "FrenteTraf",
                personagem)
        {
        }

        /// <summary>
        /// Obtém um enum se a ação está sendo requisitada neste frame.
        /// </summary>
        /// <returns>True se a ação está sendo requisitada neste frame, False caso contrário.</returns>
        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // A grab needs both fighters on the ground and no more than 85 apart on X. The
            // opponent must also be controllable or in an attack state, so an opponent that is
            // neither cannot be grabbed.
            bool foiExecutada = this.personagem.EstaControlavel
                && (this.Adversario.EstaControlavel || this.EstadoAdversario.DeAtaque)
                && (this.personagem.EstaNoChao && this.Adversario.EstaNoChao)
                && Math.Abs(this.personagem.Posicao.X - this.Adversario.Posicao.X) <= 85;

            return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = this.IdEstado };
        }
    }
}
