/*
 * Crouching guard for Lucy. It fires only when she is controllable, grounded, and the adversary's
 * current state reports DeAtaque, and then it leads to DefenderAbaixadaInicio.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoDefenderAbaixada : AcaoPersonagem
    {
        public AcaoDefenderAbaixada(Personagem personagem)
            : base("DefenderAbaixada", "DefenderAbaixadaInicio", "SegurarBaixoTras", personagem)
        {
        }

        /// <summary>
        /// The horizontal input is inverted whenever AdversarioEstaNaEsquerda is true, so the same
        /// back-down input works on either side.
        /// </summary>
        public override bool InverterDirecionalHorizontal { get { return AdversarioEstaNaEsquerda(); } }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var foiExecutada = personagem.EstaControlavel && personagem.EstaNoChao && ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;
            
            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado,
            };
        }
    }
}
