/*
 * Idle standing stance. On entry it grants control and marks the character as on the ground, and
 * each frame it only calls CorrigirLado(true). Nothing here ends the state by itself; leaving it
 * depends on one of the listed actions, which cover ground attacks, grabs, dashes, jumps, both
 * guards, crouching and walking.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoGingando : EstadoPersonagem
    {
        public EstadoGingando(Personagem personagem) : base("Gingando", "Gingado", personagem)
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
                           "DefenderAbaixado",
                           "DefenderEmPe",
                           "Abaixar",
                           "AndarFrente",
                           "AndarTras"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;

            // Forcing EstaNoChao true means ground checks such as the one in AcaoPrepararDashTras
            // pass from this state.
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            // Among this character's states shown here, only this one passes true to CorrigirLado;
            // the others pass false or nothing.
            CorrigirLado(true);
        }
    }
}
