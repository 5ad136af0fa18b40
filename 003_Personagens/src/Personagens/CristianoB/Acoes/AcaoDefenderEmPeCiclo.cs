/*
 * Standing guard action. It fires only on the ground, only while the character is controllable or
 * already guarding crouched, and only when the adversary's current state counts as an attack.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens.CristianoB.Estados;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoDefenderEmPeCiclo : AcaoPersonagem
    {
        public AcaoDefenderEmPeCiclo(Personagem personagem) : base("DefenderEmPeCiclo", "DefenderEmPeCiclo", "SegurarTras", personagem)
        {
        }

        /// <summary>
        /// Mirrors horizontal input while the adversary is on the left, so the same held direction
        /// relative to the adversary works on either side.
        /// </summary>
        public override bool InverterDirecionalHorizontal
        {
            get { return AdversarioEstaNaEsquerda(); }
        }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // The adversary's current state is cast to EstadoPersonagem, so any other state type
            // would throw here.
            var foiExecutada = (personagem.EstaControlavel || personagem.ControladorEstados.EstadoAtual is EstadoDefenderAbaixadoCiclo) && personagem.EstaNoChao &&
                               ((EstadoPersonagem)Adversario.ControladorEstados.EstadoAtual).DeAtaque;

            return new ExecucaoAcao
            {
                FoiExecutada = foiExecutada,
                IdEstado = IdEstado
            };
        }
    }
}
