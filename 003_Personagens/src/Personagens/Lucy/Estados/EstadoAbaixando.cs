/*
 * Lucy's crouching-down transition state. On entry it gives control back and zeroes the physics.
 * Each frame it calls CorrigirLado(false), and when the "Abaixa" animation ends it moves on to
 * "Abaixada". Until then, any of the listed actions may take over.
 */
#region

using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

#endregion

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoAbaixando : EstadoPersonagem
    {
        public EstadoAbaixando(Personagem personagem) : base("Abaixando", "Abaixa", personagem)
        {
        }

        /// <summary>
        /// These are the action ids that can follow this state. Both guard starts,
        /// "DefenderAbaixada" and "DefenderEmPe", are included, as are "InterromperAbaixar" and
        /// both walking directions.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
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
                "InterromperAbaixar"
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            // All six numeric physics parameters are passed as zero, so no motion from the
            // previous state carries into the crouch.
            this.personagem.AplicarFisica(0, 0,0, 0, 0, 0, true);
        }

        public override void Update(int frameAtual)
        {
            this.CorrigirLado(false);
            // The physics is not stepped here, so the character's position stays where entry left
            // it.
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Abaixada", 1);
            }
        }
    }
}
