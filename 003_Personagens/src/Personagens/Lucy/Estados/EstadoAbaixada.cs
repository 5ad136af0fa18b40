/*
 * Lucy's crouching idle state. On entry it gives control back and zeros all six physics values.
 * Each frame, if side correction reports a change, it switches to "VirandoAbaixada". The listed
 * action ids are everything reachable while crouched, including standing attacks, dashes, jumps,
 * blocks, walks and "LevantarAbaixada".
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;
    using Zalvovo.TrafMinimal.Jogabilidade;

    public class EstadoAbaixada : EstadoPersonagem
    {
        public EstadoAbaixada(Personagem personagem) : base("Abaixada", "Abaixado", personagem)
        {
        }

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
                "LevantarAbaixada"
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            // All six leading physics values are zero, so the character stops moving on entering
            // the crouch.
            this.personagem.AplicarFisica(0f, 0f, 0f, 0f, 0f, 0f, true);
        }

        public override void Update(int frameAtual)
        {
            // A true result from side correction leads into the turning-while-crouched state.
            if (this.CorrigirLado(false))
            {
                this.personagem.ControladorEstados.TrocarEstado("VirandoAbaixada");
            }
        }
    }
}
