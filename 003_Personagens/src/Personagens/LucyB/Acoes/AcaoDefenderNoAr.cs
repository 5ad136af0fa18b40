/*
 * Each frame, the airborne guard may start only if the character is controllable and off the
 * ground and the opponent's current state counts as an attack.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoDefenderNoAr : AcaoPersonagem
    {
        public AcaoDefenderNoAr(Personagem personagem) : base("DefenderNoAr", "DefenderNoArInicio", "SegurarTras", personagem) { }

        /// <summary>
        /// Horizontal input is mirrored whenever the opponent is on the left.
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
