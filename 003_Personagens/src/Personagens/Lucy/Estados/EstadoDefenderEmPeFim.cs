/*
 * Lucy's state for the end of a standing guard. On entry it only gives control back and does not
 * reset the physics. Each frame it steps the existing physics, calls CorrigirLado(false), and
 * returns to "Gingando" when the "Defesa02" animation ends.
 */
#region

using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoDefenderEmPeFim : EstadoPersonagem
    {
        public EstadoDefenderEmPeFim(Personagem personagem) : base("DefenderEmPeFim", "Defesa02", personagem)
        {
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // Here the guard entries are the "...Ciclo" ids rather than the guard starts. The list
            // includes "Abaixar" and "AndarFrente" but has no "AndarTras".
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
                "DefenderAbaixadaCiclo",
                "DefenderEmPeCiclo",
                "Abaixar",
                "AndarFrente"
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
        }

        public override void Update(int frameAtual)
        {
            // The physics is stepped without being reapplied, so whatever velocity was set before
            // entry keeps moving the character during this animation.
            this.personagem.AtualizarFisica();
            this.CorrigirLado(false);
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }
    }
}
