/*
 * Uses the same test as the airborne guard start: controllable, off the ground, and the opponent
 * in an attack state. It differs only in the identifiers given to the base class.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoDefenderNoArCiclo : AcaoPersonagem
    {
        public AcaoDefenderNoArCiclo(Personagem personagem) : base("DefenderNoArCiclo", "DefenderNoArCiclo", "SegurarTras", personagem) { }

        /// <summary>
        /// Horizontal input is mirrored here too while the opponent stands on the left.
        /// </summary>
        public override bool InverterDirecionalHorizontal => AdversarioEstaNaEsquerda();

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            bool foiExecutada = personagem.EstaControlavel && !personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
