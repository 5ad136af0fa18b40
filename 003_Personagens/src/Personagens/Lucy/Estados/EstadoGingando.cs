/*
 * Lucy's neutral standing state. On entry she is marked grounded and controllable, each frame she
 * turns to face the opponent, and the full set of standing actions can follow.
 */
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    public class EstadoGingando : EstadoPersonagem
    {
        public EstadoGingando(Personagem personagem)
            : base("Gingando", "Gingando", personagem)
        { }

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
                "Abaixar",
                "AndarFrente",
                "AndarTras"
            };
        }

        protected override void OnInicializar()
        {
            // Entering here restores control whatever the previous state left, which ends lockouts
            // such as the one in EstadoLevantarTrafTras.
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = true;
        }

        public override void Update(int frameAtual)
        {
            // This state runs no AtualizarFisica, so it performs no physics step.
            CorrigirLado(true);
        }
    }
}
